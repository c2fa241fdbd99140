// Stand-in for the Unity player loop: the host's side of the engine. It builds scenes through the
// host, steps frames of 1/60 s and sends the scripts their messages by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string[] buildOrder;
        public static Action<string> build;
        public static int loadedLevel;
        public static bool quit;
        /// <summary>
        /// What GUI.Box and GUI.Label drew in the last frame.
        /// </summary>
        public static readonly List<string> gui = new List<string>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static AsyncOperation async;
        static string pending;
        static bool loading;

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due;
            public bool endOfFrame;
        }

        /// <summary>
        /// Starts the game afresh at the named scene.
        /// </summary>
        public static void Open(string scene)
        {
            objects.Clear();
            timers.Clear();
            async = null;
            quit = false;
            Time.timeScale = 1;
            LoadNow(scene);
        }

        /// <summary>
        /// Steps frames, with the named key held through them and pressed in the first.
        /// </summary>
        public static void Run(int frames, string key = null)
        {
            for (int i = 0; i < frames && !quit; i++)
            {
                Input.held.Clear();
                Input.down.Clear();
                if (key != null)
                {
                    Input.held.Add(Input.Key(key));
                    if (i == 0) Input.down.Add(Input.Key(key));
                }
                Step();
            }
            Input.held.Clear();
            Input.down.Clear();
        }

        static void Step()
        {
            // deltaTime is always timeScale/60, unlike Unity, where it follows the real frame
            // time.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                if (Send(script, "Start") is IEnumerator routine) script.StartCoroutine(routine);
            }
            foreach (var script in Scripts().Where(s => s.started)) Send(script, "Update");
            RunTimers(false);
            foreach (var script in Scripts()) Send(script, "LateUpdate");
            gui.Clear();
            // OnGUI is sent once a frame, unlike Unity, which may send it several times, once per
            // GUI event.
            foreach (var script in Scripts()) Send(script, "OnGUI");
            RunTimers(true);
            if (async != null)
            {
                async.progress = Math.Min(0.9f, async.progress + 0.1f);
                if (async.allowSceneActivation && async.progress >= 0.9f) Load(async.scene);
            }
            foreach (var o in objects.Where(o => destroyed.Any(o.Under)).ToList()) Remove(o);
            destroyed.Clear();
            if (pending != null) LoadNow(pending);
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

        static void RunTimers(bool endOfFrame)
        {
            foreach (var timer in timers.ToList())
            {
                if (timer.owner.gameObject.removed) timers.Remove(timer);
                if (timer.owner.gameObject.removed || timer.endOfFrame != endOfFrame || timer.due > Time.time) continue;
                timers.Remove(timer);
                if (timer.routine == null) Send(timer.owner, timer.method);
                else Resume(timer.owner, timer.routine);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            var wait = routine.Current;
            timers.Add(new Timer { owner = owner, routine = routine, due = Time.time + ((wait as WaitForSeconds)?.seconds ?? 0), endOfFrame = wait is WaitForEndOfFrame });
        }

        /// <summary>
        /// Calls a script's method by name, private ones included; what it throws is printed and
        /// the frame goes on.
        /// </summary>
        public static object Send(MonoBehaviour script, string method, params object[] args)
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return m?.Invoke(script, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + e.StackTrace?.Split('\n').FirstOrDefault());

        internal static void Wake(Component component)
        {
            if (loading || !(component is MonoBehaviour script)) return;
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            Send(script, "OnEnable");
        }

        internal static void Enable(GameObject o)
        {
            foreach (var component in o.components.ToList()) Wake(component);
            foreach (var child in objects.Where(c => c.transform.parent == o.transform && c.activeSelf).ToList()) Enable(child);
        }

        internal static void Load(int index)
        {
            if (index >= 0 && index < buildOrder.Length) Load(buildOrder[index]);
            else Debug.Log("Scene with build index " + index + " couldn't be loaded: it is not in the build order");
        }

        internal static void Load(string scene)
        {
            if (Array.IndexOf(buildOrder, scene) < 0) Debug.Log("Scene '" + scene + "' couldn't be loaded: it is not in the build order");
            else pending = scene;
        }

        static void LoadNow(string scene)
        {
            pending = null;
            async = null;
            foreach (var o in objects.Where(o => !objects.Any(k => k.keep && o.Under(k))).ToList()) Remove(o);
            loadedLevel = Array.IndexOf(buildOrder, scene);
            loading = true;
            build(scene);
            loading = false;
            foreach (var script in Scripts().Where(s => !s.awoken)) Wake(script);
        }

        static void Remove(GameObject o)
        {
            o.removed = true;
            objects.Remove(o);
        }
    }
}
