/*
 * Moves this object along a fixed ten-segment zigzag through eleven waypoints, then destroys it.
 * Start launches BuffCoroutine once. For each segment, BuffCoroutine starts a
 * GameObjectMoveCoroutine and waits that segment's duration before starting the next.
 * GameObjectMoveCoroutine slides the transform linearly from one waypoint to the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CDot : MonoBehaviour
{
    /// <summary>
    /// Waypoints in world units. The Vector3 literals convert to Vector2 and lose z, so every move
    /// also sets the object's z to 0.
    /// </summary>
    Vector2 point1 = new Vector3(1.665f, 15.071f, 0);      // 시작점
    Vector2 point2 = new Vector3(2.9f, 15.071f, 0);
    Vector2 point3 = new Vector3(3.3f, 15.669f, 0);
    Vector2 point4 = new Vector3(3.6f, 14.67f, 0);
    Vector2 point5 = new Vector3(4.1f, 16.011f, 0);
    Vector2 point6 = new Vector3(4.5f, 14.497f, 0);
    Vector2 point7 = new Vector3(5f, 15.8f, 0);
    Vector2 point8 = new Vector3(5.3f, 15.071f, 0);
    Vector2 point9 = new Vector3(6.187f, 15.071f, 0);
    Vector2 point10 = new Vector3(7.187f, 15.071f, 0);
    Vector2 point11 = new Vector3(7.8f, 15.071f, 0);

    // Use this for initialization
    void Start()
    {
        StartCoroutine("BuffCoroutine");
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator BuffCoroutine()
    {
        float time = 0.4f;

        // Each segment and each wait last time, so the next segment starts where this one ends.
        StartCoroutine(GameObjectMoveCoroutine(transform, point1, point2, time));
        yield return new WaitForSeconds(time);
        StartCoroutine(GameObjectMoveCoroutine(transform, point2, point3, time));
        yield return new WaitForSeconds(time);
        StartCoroutine(GameObjectMoveCoroutine(transform, point3, point4, time));
        yield return new WaitForSeconds(time);
        StartCoroutine(GameObjectMoveCoroutine(transform, point4, point5, time));
        yield return new WaitForSeconds(time);
        StartCoroutine(GameObjectMoveCoroutine(transform, point5, point6, time));
        yield return new WaitForSeconds(time);
        StartCoroutine(GameObjectMoveCoroutine(transform, point6, point7, time));
        yield return new WaitForSeconds(time);
        StartCoroutine(GameObjectMoveCoroutine(transform, point7, point8, time));
        yield return new WaitForSeconds(time);
        StartCoroutine(GameObjectMoveCoroutine(transform, point8, point9, time));
        yield return new WaitForSeconds(time);
        StartCoroutine(GameObjectMoveCoroutine(transform, point9, point10, time));
        yield return new WaitForSeconds(time);
        StartCoroutine(GameObjectMoveCoroutine(transform, point10, point11, time));
        yield return new WaitForSeconds(time);
        // The object is destroyed once the last segment ends, about 4 s after Start (ten waits
        // of 0.4 s).
        Destroy(gameObject);
        yield return null;

    }

    IEnumerator GameObjectMoveCoroutine(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0.0f;
        // Progress per second. For time 0.4 this is 2.5, so at 60 frames per second i grows by
        // about 0.042 each frame and a segment takes about 24 frames.
        float Value = 1.0f / time;

        while (i < 1.0f)
        {
            i += Time.deltaTime * Value;
            // Vector3.Lerp clamps its factor to 0..1, so when the last step pushes i past 1 the
            // object lands exactly on endPos.
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
}
