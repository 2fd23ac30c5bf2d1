// Stand-in for the Unity engine and TextMesh Pro, not Unity: the player loop (scene loads, frames,
// Invoke, deferred Destroy), scene loading and click delivery, driven by the Play host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 60f;
        /// <summary>The scenes in the build, by name; the host fills it.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName { get; private set; }
        internal static int frame;
        internal static string loading;
        internal static List<GameObject> scene = new List<GameObject>();
        static readonly List<GameObject> kept = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        static readonly List<(MonoBehaviour target, string method, int frame)> invokes = new List<(MonoBehaviour, string, int)>();

        /// <summary>Objects kept by DontDestroyOnLoad first, then the scene's in creation order.</summary>
        public static IEnumerable<GameObject> Objects => kept.Concat(scene);

        internal static void Keep(GameObject gameObject)
        {
            if (scene.Remove(gameObject)) kept.Add(gameObject);
        }

        internal static void Invoke(MonoBehaviour target, string method, float seconds) =>
            invokes.Add((target, method, frame + (int)Math.Ceiling(seconds / Step - 0.001f)));

        public static void Play(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
        }

        /// <summary>One fixed step: Start for new scripts, due Invokes, Update, then destroys and a pending scene load.</summary>
        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var due in invokes.Where(call => call.frame <= frame).ToList())
            {
                invokes.Remove(due);
                if (due.target != null) Call(due.target, due.method);
            }
            foreach (MonoBehaviour script in Scripts()) Call(script, "Update");
            foreach (Object obj in destroying) if (obj is GameObject gameObject) Drop(gameObject);
            destroying.Clear();
            if (loading != null) Load();
        }

        /// <summary>Runs a script's code; an exception is printed, as Unity's console prints it, and the game goes on.</summary>
        public static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.Error.WriteLine(e is TargetInvocationException call ? call.InnerException : e); }
        }

        static List<MonoBehaviour> Scripts() =>
            Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(script => script.enabled).ToList();

        static void Call(MonoBehaviour target, string method)
        {
            MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (found != null) Run(() => found.Invoke(target, null));
        }

        static void Drop(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.GetComponents<Component>()) component.destroyed = true;
            kept.Remove(gameObject);
            scene.Remove(gameObject);
        }

        /// <summary>Drops every object not kept, builds the named scene and calls Awake on its scripts in creation order.</summary>
        static void Load()
        {
            string name = loading;
            loading = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it is not in the build.");
                return;
            }
            foreach (GameObject gameObject in scene.ToList()) Drop(gameObject);
            sceneName = name;
            Run(build);
            foreach (MonoBehaviour script in scene.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList()) Call(script, "Awake");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the current frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) => Engine.loading = sceneName;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Delivers a button click: a public method of the first active script of that type.</summary>
    public static class EventSystem
    {
        public static void Click(string script, string method, params object[] args)
        {
            Component target = Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == script);
            if (target == null) Debug.LogError("No active " + script + " in the scene.");
            else (target.GetType().GetMethod(method) ?? throw new MissingMethodException(script, method)).Invoke(target, args);
        }
    }
}
