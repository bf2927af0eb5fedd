// Stand-in for the Unity engine (see Values.cs): scene loading and the player loop. Unity loads a
// scene from its file; here the host registers a builder for each scene name and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        static string next;

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) { next = sceneName; }

        public static void RunFrame()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Send("Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                b.Send("FixedUpdate");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                b.Send("Update");
            }
            Coroutine.ResumeAll();
            Object.pending.ForEach(o => o.Kill());
            Object.pending.Clear();
            if (next != null)
            {
                objects.ToList().ForEach(o => o.Kill());
                Console.WriteLine("scene " + next);
                string name = next;
                next = null;
                scenes[name]();
            }
            Time.frameCount++;
        }

        // The scripts of the scene's active objects, as they stand when a step of the frame begins.
        static MonoBehaviour[] Behaviours()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }
    }
}
