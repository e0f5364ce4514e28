// Stand-in for Unity's player loop: scenes, frames, time, coroutines and deferred destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: registers scenes and runs frames.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, double due)> pendingDestroys = new List<(Object, double)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;
        static int frame;
        /// <summary>
        /// Scaled seconds since launch; Time.timeScale 0 holds it.
        /// </summary>
        internal static double time;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        internal static void LoadScene(string name)
        {
            if (scenes.ContainsKey(name))
            {
                pendingScene = name;
            }
            else
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            }
        }

        /// <summary>
        /// One frame: the pending load, Awake, Start, Update, coroutines, then due destroys.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                objects.Where(g => !g.kept).ToList().ForEach(g => g.Kill());
                scenes[scene]();
                Console.WriteLine("scene: " + scene);
            }
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Each("Awake", 0);
            Each("Start", 1);
            Each("Update", 2);
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner == null)
                {
                    coroutines.Remove(c);
                }
                else if (c.frame < frame && time + 1e-6 >= c.resumeAt)
                {
                    Step(c);
                }
            }
            foreach (var d in pendingDestroys.Where(d => d.due <= time + 1e-6).ToList())
            {
                pendingDestroys.Remove(d);
                if (d.target is GameObject g)
                {
                    g.Kill();
                }
                d.target.destroyed = true;
            }
        }

        /// <summary>
        /// Destroys every object, kept ones too, and drops pending work, as a fresh launch.
        /// </summary>
        public static void Reset()
        {
            objects.ToList().ForEach(g => g.Kill());
            pendingDestroys.Clear();
            coroutines.Clear();
            pendingScene = null;
            Time.timeScale = 1;
        }

        /// <summary>
        /// Calls the callback on each component at that stage of an active object, moving it on.
        /// Awake reaches every component, Start and Update only enabled ones.
        /// </summary>
        static void Each(string callback, int stage)
        {
            foreach (Component c in objects.ToList().SelectMany(g => g.components.ToList()))
            {
                bool enabled = !(c is Behaviour b) || b.enabled;
                if (c.gameObject.activeSelf && !c.destroyed && c.stage == stage && (stage == 0 || enabled))
                {
                    c.stage = Math.Min(stage + 1, 2);
                    Call(c, callback);
                }
            }
        }

        /// <summary>
        /// Calls a MonoBehaviour's method by name, private ones too; an exception is logged and
        /// the caller goes on. Says whether the method was there.
        /// </summary>
        internal static bool Call(Component c, string method, object value = null)
        {
            MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(c.GetType().Name + "." + method + " on " + c.name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }

        /// <summary>
        /// Runs a coroutine to its next yield and sets when it resumes.
        /// </summary>
        internal static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("coroutine on " + c.owner.name + ": " + e.GetType().Name + ": " + e.Message);
                more = false;
            }
            coroutines.Remove(c);
            if (more)
            {
                c.frame = frame;
                c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
                coroutines.Add(c);
            }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads the scene at the start of the next frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
