// Stand-in for the Unity engine (see Values.cs): objects, components, transforms, coroutines and
// the 2D point overlap, only the members that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal static List<GameObject> pending = new List<GameObject>();

        // A copy of a GameObject with copies of its components and its tag, put in the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject from = original as GameObject, copy = new GameObject(from.name);
            copy.tag = from.tag;
            copy.transform.position = position;
            copy.transform.localScale = from.transform.localScale;
            foreach (Component c in from.components)
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            return copy as T;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(GameObject obj) { pending.Add(obj); }

        // A destroyed object compares equal to null, as in Unity.
        static bool Gone(Object o) { return o is null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == o as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        // A prefab that the host keeps as a template is made with inScene false: it never runs nor is hit.
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene)
            {
                SceneManager.objects.Add(this);
            }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        internal void Kill()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            transform.children.ToList().ForEach(t => t.gameObject.Kill());
            SceneManager.objects.Remove(this);
            transform.parent?.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    // Positions are world positions; a child keeps its own when its parent is set.
    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p.children.Add(this);
        }

        public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }
        public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        // Calls the script's own method of that name, private or not, if it has one.
        internal object Send(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return new Coroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return new Coroutine(this, (IEnumerator)Send(methodName), methodName); }

        public void StopCoroutine(string methodName)
        {
            Coroutine.running.FindAll(c => c.owner == this && c.name == methodName).ForEach(c => c.done = true);
        }
    }

    // Runs to its first yield at once; then resumes after the frame's updates: next frame after
    // null, after s seconds of frames after WaitForSeconds, after the other routine has ended.
    public class Coroutine
    {
        internal static List<Coroutine> running = new List<Coroutine>();
        internal MonoBehaviour owner;
        internal string name;
        internal bool done;
        IEnumerator routine;
        Coroutine waitFor;
        int until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            this.owner = owner;
            this.routine = routine;
            this.name = name;
            Step();
            running.Add(this);
        }

        void Step()
        {
            done = !routine.MoveNext();
            waitFor = routine.Current as Coroutine;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            until = Time.frameCount + (wait == null ? 1 : (int)Math.Round(wait.seconds / Time.deltaTime));
        }

        internal static void ResumeAll()
        {
            foreach (Coroutine c in running.ToArray())
            {
                c.done |= c.owner == null;
                if (!c.done && (c.waitFor == null || c.waitFor.done) && Time.frameCount >= c.until)
                {
                    c.Step();
                }
            }
            running.RemoveAll(c => c.done);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A box of size times |localScale| around the object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D { }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (GameObject o in SceneManager.objects)
            {
                Collider2D c = o.GetComponent<Collider2D>();
                Vector3 p = o.transform.position, s = o.transform.localScale;
                if (c != null && o.activeSelf && Math.Abs(point.x - p.x) <= c.size.x * Math.Abs(s.x) / 2 && Math.Abs(point.y - p.y) <= c.size.y * Math.Abs(s.y) / 2)
                {
                    return c;
                }
            }
            return null;
        }
    }
}
