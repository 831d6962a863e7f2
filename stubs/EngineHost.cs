// The host side of the engine stand-in: what the Unity player does around the scripts. It keeps
// the loaded scene's objects, loads scenes registered in build order, runs frames (Awake, Start,
// Update, OnTriggerStay, then due invokes and coroutines), holds keys and lets colliders touch
// triggers. The example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Timer
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public double due, repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static KeyCode? heldKey;
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> layouts = new Dictionary<string, Action>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<GameObject[]> touching = new List<GameObject[]>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static double now;

        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<GameObject> Roots { get { return objects.Where(o => o.transform.parent == null); } }
        internal static int SceneIndex { get { return sceneNames.IndexOf(SceneName); } }

        public static void RegisterScene(string name, Action layout)
        {
            if (!layouts.ContainsKey(name)) sceneNames.Add(name);
            layouts[name] = layout;
        }

        /// <summary>
        /// Loads at once and runs the scene's first frame; a script's request takes effect at the
        /// end of its frame, the last one winning.
        /// </summary>
        public static void LoadScene(string name)
        {
            RequestScene(name);
            ApplyLoad();
        }

        internal static void RequestScene(int index) { RequestScene(sceneNames[index]); }

        internal static void RequestScene(string name)
        {
            if (!layouts.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not in the build");
            pendingScene = name;
        }

        static void ApplyLoad()
        {
            SceneName = pendingScene;
            pendingScene = null;
            objects.Clear();
            timers.Clear();
            touching.Clear();
            layouts[SceneName]();
            // The new scene's first frame runs before the player can act.
            RunFrame();
        }

        public static void RunFrame()
        {
            now += 0.02 * Time.timeScale;
            StartPhase();
            foreach (MonoBehaviour script in Live().Where(s => s.started)) Call(script, "Update");
            foreach (GameObject[] pair in touching.ToList()) Message(pair[0], pair[1], "OnTriggerStay");
            foreach (Timer timer in timers.ToList())
            {
                if (timer.due > now + 1e-6 || !timers.Contains(timer) || !timer.owner.gameObject.activeInHierarchy) continue;
                if (timer.routine != null) Step(timer);
                else
                {
                    Call(timer.owner, timer.method);
                    if (timer.repeat > 0) timer.due += timer.repeat;
                    else timers.Remove(timer);
                }
            }
            heldKey = null;
            if (pendingScene != null) ApplyLoad();
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02); i++) RunFrame();
        }

        public static void HoldKey(KeyCode key)
        {
            heldKey = key;
            RunFrame();
        }

        /// <summary>
        /// Collider a starts touching trigger b: both objects' scripts get OnTriggerEnter now and
        /// OnTriggerStay each frame, while both are active.
        /// </summary>
        public static void Touch(GameObject a, GameObject b)
        {
            touching.Add(new[] { a, b });
            Message(a, b, "OnTriggerEnter");
        }

        public static void Untouch(GameObject a, GameObject b)
        {
            touching.RemoveAll(pair => pair[0] == a && pair[1] == b);
            Message(a, b, "OnTriggerExit");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Timer timer = new Timer { owner = owner, routine = routine };
            timers.Add(timer);
            Step(timer);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeatRate)
        {
            timers.Add(new Timer { owner = owner, method = method, due = now + time, repeat = repeatRate });
        }

        /// <summary>
        /// Calls a script's method by name, private ones included, as the engine does; a missing
        /// method is no call, and the script's own exception is not wrapped.
        /// </summary>
        internal static object Call(MonoBehaviour target, string name, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, name)] = method;
            }
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void StartPhase()
        {
            List<MonoBehaviour> waking;
            while ((waking = Scripts().Where(s => !s.awoken && s.gameObject.activeInHierarchy).ToList()).Count > 0)
            {
                foreach (MonoBehaviour script in waking)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            }
            foreach (MonoBehaviour script in Live().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
        }

        static List<MonoBehaviour> Scripts() { return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList(); }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.enabled && script.gameObject.activeInHierarchy) yield return script;
            }
        }

        static void Step(Timer timer)
        {
            if (!timer.routine.MoveNext())
            {
                timers.Remove(timer);
                return;
            }
            WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
            timer.due = now + (wait == null ? 0 : wait.seconds);
        }

        static void Message(GameObject a, GameObject b, string message)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy) return;
            foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour>()) Call(script, message, b.GetComponent<Collider>());
            foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour>()) Call(script, message, a.GetComponent<Collider>());
        }
    }
}
