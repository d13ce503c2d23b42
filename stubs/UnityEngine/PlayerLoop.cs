// A stand-in for the Unity engine (not Unity's code, and not Unity's API): the player loop. The host
// (the example, the tests) registers the scene layouts, loads a scene and runs frames of 0.02 s, as
// the Unity player does for the game's scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 0.02f;

        internal static readonly Dictionary<string, Action> layouts = new Dictionary<string, Action>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static List<MonoBehaviour> building;
        internal static string activeScene = "";
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static bool QuitRequested { get; internal set; }

        public static IReadOnlyList<GameObject> Roots
        {
            get { return roots; }
        }

        public static IReadOnlyDictionary<string, int> SavedPrefs
        {
            get { return PlayerPrefs.values; }
        }

        public static void Register(string scene, Action layout)
        {
            layouts[scene] = layout;
        }

        // Destroys every root object not kept by DontDestroyOnLoad, builds the layout, then runs Awake
        // on the scripts it holds.
        public static void LoadScene(string scene)
        {
            foreach (GameObject root in roots.Where(root => !root.kept).ToArray())
            {
                root.Destroy();
            }
            activeScene = scene;
            building = new List<MonoBehaviour>();
            layouts[scene]();
            List<MonoBehaviour> built = building;
            building = null;
            foreach (MonoBehaviour script in built)
            {
                Call(script, "Awake");
            }
        }

        // A pending scene moves on (or swaps in), new scripts Start, every script Updates, agents walk.
        public static void Frame()
        {
            if (loads.Count > 0)
            {
                MoveOn(loads[0]);
            }
            foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in Scripts().Where(script => script.started))
            {
                Call(script, "Update");
            }
            foreach (NavMeshAgent agent in components.OfType<NavMeshAgent>().Where(agent => agent.isActiveAndEnabled).ToArray())
            {
                agent.Move();
            }
            keysDown.Clear();
        }

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--)
            {
                Frame();
            }
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        // Destroys every object, kept ones too, and forgets the settings: a fresh start for a test.
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                root.Destroy();
            }
            loads.Clear();
            keysDown.Clear();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            activeScene = "";
            QuitRequested = false;
        }

        public static string Format(float number)
        {
            return number.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static List<MonoBehaviour> Scripts()
        {
            return components.OfType<MonoBehaviour>().Where(script => script.isActiveAndEnabled).ToList();
        }

        // The progress rises to 0.9 over three frames; then the scene swaps in once that is allowed.
        private static void MoveOn(AsyncOperation load)
        {
            if (load.progress < 0.9f)
            {
                load.progress = Math.Min(0.9f, load.progress + 0.3f);
            }
            else if (load.allowSceneActivation)
            {
                loads.RemoveAt(0);
                LoadScene(load.scene);
            }
        }

        // Calls the named method, public or not, as Unity calls Awake, Start, Update and messages.
        internal static void Call(MonoBehaviour script, string name, object value = null)
        {
            if (!methods.TryGetValue((script.GetType(), name), out MethodInfo method))
            {
                for (Type type = script.GetType(); type != null && method == null; type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(found => found.Name == name && found.GetParameters().Length <= 1);
                }
                methods[(script.GetType(), name)] = method;
            }
            if (method == null)
            {
                return;
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = parameters.Length == 0 ? null : new[] { value ?? (parameters[0].HasDefaultValue ? parameters[0].DefaultValue : null) };
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
