// Stand-in for the Unity engine (not Unity's code): messages, coroutines, frames, input and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal static List<Behaviour> all = new List<Behaviour>();
        internal static bool hold;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        public bool enabled = true;
        internal bool started;
        bool awake, live;

        // Sends Awake and OnEnable to each behaviour that has become live, in creation order.
        internal static void Refresh()
        {
            if (hold)
                return;
            foreach (Behaviour behaviour in all.ToArray())
            {
                if (behaviour.live == behaviour.gameObject.activeInHierarchy)
                    continue;
                behaviour.live = !behaviour.live;
                if (!behaviour.live)
                {
                    (behaviour as MonoBehaviour)?.routines.Clear();
                    continue;
                }
                if (!behaviour.awake)
                {
                    behaviour.awake = true;
                    behaviour.Send("Awake");
                }
                if (behaviour.gameObject.activeInHierarchy)
                    behaviour.Send("OnEnable");
            }
        }

        internal void Send(string message)
        {
            Type type = GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(Behaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, message)] = method;
            }
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0.01f)));
        }

        internal void Resume()
        {
            foreach (var waiting in routines.ToArray())
                if (gameObject.activeInHierarchy && Time.time >= waiting.at - 0.001f)
                {
                    routines.Remove(waiting);
                    StartCoroutine(waiting.routine);
                }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static HashSet<KeyCode> released = new HashSet<KeyCode>();
        // Stand-in only: the player sets where the pointer is.
        public static Vector3 mousePosition;

        public static bool GetKeyUp(KeyCode key)
        {
            return released.Contains(key);
        }

        // Stand-in only: the key reads as released in the next frame.
        public static void ReleaseKey(KeyCode key)
        {
            released.Add(key);
        }
    }

    // Stand-in only: the player runs the frames with this.
    public static class PlayerLoop
    {
        public static void Run(float seconds)
        {
            float end = Time.time + seconds - 0.001f;
            do
                Frame();
            while (Time.time < end);
        }

        static void Frame()
        {
            Time.deltaTime = 1f / 30;
            Time.time += Time.deltaTime;
            foreach (Behaviour behaviour in Behaviour.all.ToArray())
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            foreach (Behaviour behaviour in Behaviour.all.ToArray())
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    behaviour.Send("Update");
            foreach (MonoBehaviour behaviour in Behaviour.all.OfType<MonoBehaviour>().ToArray())
                behaviour.Resume();
            Input.released.Clear();
            SceneManagement.SceneManager.Finish();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Stand-in only: the player's builder for each scene name.
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string next;

        public static void LoadScene(string sceneName)
        {
            next = sceneName;
        }

        internal static void Finish()
        {
            if (next == null)
                return;
            string sceneName = next;
            next = null;
            foreach (GameObject root in GameObject.all.ToArray())
                if (root.transform.parent == null && !root.persistent)
                    root.Destroy();
            Behaviour.hold = true;
            builders[sceneName]();
            Behaviour.hold = false;
            Behaviour.Refresh();
            foreach (Behaviour behaviour in Behaviour.all.ToArray())
                if (behaviour.gameObject.activeInHierarchy)
                    behaviour.Send("OnLevelWasLoaded");
        }
    }
}
