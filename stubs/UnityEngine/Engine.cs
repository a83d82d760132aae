// Stand-in for the Unity engine's player loop, time and scene loading (UnityEngine,
// UnityEngine.SceneManagement), with the host's driver: register scene builders, load a scene, let
// game time pass in frames of a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const double step = 0.02;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Call> calls = new List<Call>();
        internal static double now;
        internal static string activeScene, nextScene;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>An Invoke, or a coroutine waiting to go on.</summary>
        internal class Call
        {
            public MonoBehaviour owner;
            public string name;
            public double due;
            public IEnumerator routine;
        }

        public static void Register(string scene, Action build)
        {
            builders[scene] = build;
        }

        public static void Load(string scene)
        {
            SceneManager.LoadScene(scene);
            Frame();
        }

        public static void Wait(double seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step); i++)
                Frame();
        }

        /// <summary>Takes a hierarchy out of the scene, so that it is an asset to Instantiate.</summary>
        public static GameObject Prefab(GameObject root)
        {
            roots.Remove(root);
            return root;
        }

        static void Frame()
        {
            if (nextScene != null)
            {
                activeScene = nextScene;
                nextScene = null;
                roots.RemoveAll(go => !kept.Contains(go));
                builders[activeScene]();
            }
            // Every frame lasts exactly step seconds scaled by timeScale, while Unity measures
            // deltaTime from the real frame length.
            Time.deltaTime = (float)(step * Time.timeScale);
            now += step * Time.timeScale;
            // Awake waits for the next frame here, also for objects made by Instantiate or
            // activated by SetActive, where Unity sends it at once; the engine sends no OnEnable,
            // OnDisable or OnDestroy.
            foreach (var behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            foreach (var behaviour in Behaviours().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours().Where(b => b.enabled && b.started))
                Send(behaviour, "Update");
            foreach (var call in calls.Where(c => c.due <= now + 1e-6).OrderBy(c => c.due).ToList())
            {
                if (!calls.Remove(call) || !roots.Contains(call.owner.transform.root.gameObject))
                    continue;
                if (call.routine == null)
                    Send(call.owner, call.name);
                else if (call.owner.gameObject.activeInHierarchy)
                    Resume(call);
            }
        }

        internal static void Resume(Call call)
        {
            try
            {
                if (!call.routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            // Only WaitForSeconds delays a coroutine; any other yielded value, a nested coroutine
            // included, resumes it on the next frame, unlike Unity, which waits for a nested
            // coroutine to finish.
            var wait = call.routine.Current as WaitForSeconds;
            call.due = now + (wait == null ? 0 : wait.seconds);
            calls.Add(call);
        }

        internal static IEnumerable<GameObject> Active()
        {
            return roots.ToList().SelectMany(Active);
        }

        static IEnumerable<GameObject> Active(GameObject go)
        {
            if (!go.activeSelf)
                return Enumerable.Empty<GameObject>();
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(child => Active(child.gameObject)));
        }

        internal static List<Component> Live()
        {
            return Active().SelectMany(go => go.components).ToList();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().OfType<MonoBehaviour>().ToList();
        }

        /// <summary>Calls a message method, of any access, as Unity does; what it throws is logged.</summary>
        internal static void Send(Component target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            // Every field is copied, private and unserialized ones too, where Unity's Instantiate
            // copies only serialized fields.
            foreach (var component in map.Values.OfType<Component>())
                for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(component, Remap(field.GetValue(component), map));
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.position = original.transform.position;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1))
                copy.components.Add((Component)(map[component] = component.Copy(copy)));
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>A copied field that pointed inside the original points at the copy.</summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy[i] = (Object)Remap(copy[i], map);
                return copy;
            }
            return value is Object target && map.TryGetValue(target, out var mapped) ? mapped : value;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
