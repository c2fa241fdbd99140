// Stand-in for the movers of the waypoint package (SWS) that src/SWS comes from: splineMove walks
// its object along straight lines between its waypoints by a tween, facing the way it goes;
// navMove walks toward its waypoints in turn until stopped.
using DG.Tweening;
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed = 5;
        public Tween tween;

        public void StartMove()
        {
            float length = 0;
            for (int i = 1; i < waypoints.Length; i++) length += Vector3.Distance(waypoints[i - 1], waypoints[i]);
            tween = new Tween(gameObject, length / speed, (from, to) => Place(to * speed));
            Place(0);
        }

        void Place(float distance)
        {
            int i = 1;
            for (; i < waypoints.Length - 1 && distance > Vector3.Distance(waypoints[i - 1], waypoints[i]); i++)
            {
                distance -= Vector3.Distance(waypoints[i - 1], waypoints[i]);
            }
            var along = waypoints[i] - waypoints[i - 1];
            transform.position = waypoints[i - 1] + along * Mathf.Clamp(distance / along.magnitude, 0, 1);
            transform.LookAt(transform.position + along);
        }

        /// <summary>
        /// Pauses, and resumes after the given seconds when they are over 0.
        /// </summary>
        public void Pause(float seconds = 0)
        {
            tween.playing = false;
            if (seconds > 0) Invoke("Resume", seconds);
        }

        public void Resume() => tween.playing = true;
    }

    public class navMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed = 2;
        int next;
        bool stopped;

        void Update()
        {
            if (stopped) return;
            transform.position = Vector3.MoveTowards(transform.position, waypoints[next], speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, waypoints[next]) == 0) next = (next + 1) % waypoints.Length;
        }

        public void Stop() => stopped = true;
    }
}
