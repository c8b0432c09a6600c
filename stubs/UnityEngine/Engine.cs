// Stand-in for the Unity engine's player loop: the host's side of it. The host builds the scene in
// code, runs each frame with Frame, takes prefabs out of the scene with Prefab and gives the input
// of the next frame with Touch and Key. Not Unity's code: a plain loop in the order Unity keeps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly List<KeyCode> keys = new List<KeyCode>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<(Object obj, double due)> pending = new List<(Object, double)>();
        internal static string levelToLoad;
        private static double time;
        private static int frame;
        // Waits in scaled seconds that add up in floats end within this much of their time.
        private const double Slack = 1e-4;

        /// <summary>False once Application.Quit was called: the host's loop ends.</summary>
        public static bool running { get; internal set; } = true;

        /// <summary>One frame of the given length: Awake, Start, Update, coroutines, the due
        /// Destroys, then an asked-for level load; the frame's input is gone after it.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = scene.Where(go => go.active)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
                if (!b.awoken && Alive(b)) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in behaviours)
                if (b.awoken && !b.started && b.enabled && Alive(b))
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
                }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.enabled && Alive(b)) Call(b, "Update");
            foreach (Routine r in routines.ToArray())
                if (!r.done && r.frame < frame && time + Slack >= r.due) Step(r);
            foreach (var p in pending.ToArray())
                if (time + Slack >= p.due) { pending.Remove(p); Object.DestroyImmediate(p.obj); }
            if (levelToLoad != null)
            {
                levelToLoad = null;
                foreach (GameObject go in scene.ToArray())
                    if (!kept.Contains(go)) Object.DestroyImmediate(go);
            }
            touches.Clear();
            keys.Clear();
        }

        /// <summary>Takes the object out of the scene: a prefab for Instantiate to copy.</summary>
        public static void Prefab(GameObject go) { scene.Remove(go); }

        /// <summary>A touch of the next frame, at a screen position in pixels.</summary>
        public static void Touch(float x, float y, TouchPhase phase)
        {
            touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
        }

        /// <summary>A key pressed down in the next frame.</summary>
        public static void Key(KeyCode key) { keys.Add(key); }

        /// <summary>An empty scene, no saved keys, no input, time at 0 and at normal speed.</summary>
        public static void Reset()
        {
            foreach (GameObject go in scene.ToArray()) Object.DestroyImmediate(go);
            kept.Clear(); routines.Clear(); pending.Clear(); touches.Clear(); keys.Clear();
            PlayerPrefs.keys.Clear();
            Time.timeScale = 1;
            time = 0;
            levelToLoad = null;
            Application.loadedLevelName = null;
            running = true;
        }

        private static bool Alive(MonoBehaviour b)
        {
            return b && b.gameObject && b.gameObject.active;
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public
                                                      | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) return m;
            return null;
        }

        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            return m == null ? null : m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator enumerator)
        {
            Routine r = new Routine { owner = owner, enumerator = enumerator };
            routines.Add(r);
            Step(r);
        }

        private static void Step(Routine r)
        {
            if (!r.enumerator.MoveNext()) { Stop(x => x == r); return; }
            WaitForSeconds wait = r.enumerator.Current as WaitForSeconds;
            r.due = time + (wait == null ? 0 : wait.seconds);
            r.frame = frame;
        }

        internal static void Stop(Predicate<Routine> which)
        {
            foreach (Routine r in routines) if (which(r)) r.done = true;
            routines.RemoveAll(which);
        }

        internal static void DestroyLater(Object obj, float t) { pending.Add((obj, time + t)); }

        internal static GameObject Clone(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>
            {
                [original] = copy, [original.transform] = copy.transform
            };
            foreach (Component c in original.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
            foreach (var pair in map)
                if (pair.Key is Component from)
                    for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public
                                                            | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object value = f.GetValue(from);
                            if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                            f.SetValue(pair.Value, value);
                        }
            return copy;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator enumerator;
            public double due;
            public int frame;
            public bool done;
        }
    }
}
