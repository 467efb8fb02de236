// Stand-in for the Unity engine: the player loop and scene loading, driven by a host.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName { get; private set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string pendingScene, button, key;
        internal static bool loading;
        internal static float time, loadTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // A prefab: it keeps its components and their values for Instantiate, and never runs.
        public static GameObject Prefab(string name) => new GameObject(name, true);

        // Removes every object and builds the scene registered under the name; Awake runs once it is built.
        public static void Load(string name)
        {
            objects.Clear();
            destroyed.Clear();
            pendingScene = null;
            loading = true;
            // An unregistered name throws KeyNotFoundException, where Unity logs an error.
            Scenes[name]();
            loading = false;
            foreach (var gameObject in objects.ToArray())
                foreach (var component in gameObject.components.ToArray())
                    Call(component, "Awake");
            SceneName = name;
            loadTime = time;
        }

        // One frame of 1/60 s with the button pressed in it and the key held; the newest object runs first.
        public static void Frame(string button = null, string key = null)
        {
            Engine.button = button;
            Engine.key = key;
            time += Time.deltaTime;
            var live = objects.ToArray();
            Array.Reverse(live);
            foreach (var gameObject in live)
                foreach (var component in gameObject.components.ToArray())
                    if (!component.started)
                    {
                        component.started = true;
                        Call(component, "Start");
                    }
            foreach (var gameObject in live)
                foreach (var component in gameObject.components.ToArray())
                    Call(component, "Update");
            // A destroyed object only leaves the list; unlike Unity, no OnDestroy is called.
            foreach (var gameObject in destroyed)
                objects.Remove(gameObject);
            destroyed.Clear();
            Engine.button = Engine.key = null;
            if (pendingScene != null)
                Load(pendingScene);
        }

        internal static void Call(Component component, string name)
        {
            var type = component.GetType();
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(component, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene changes at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
