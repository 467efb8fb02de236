// Stand-in for the Unity engine: objects, components and the built-in components that the scripts use.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Clones the object with every component and its values; references into the original lead to the clone.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject is accepted here and the cast throws for a component, which
            // Unity's Instantiate would clone together with its object.
            var source = (GameObject)original;
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.transform.position = position;
            var map = new Dictionary<object, object> { [source] = clone, [source.transform] = clone.transform };
            foreach (var component in source.components)
            {
                var copy = component.CopyTo(clone);
                clone.components.Add(copy);
                map[component] = copy;
            }
            foreach (var copy in clone.components)
                for (var type = copy.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(copy) is object value && map.TryGetValue(value, out var target))
                            field.SetValue(copy, target);
            foreach (var copy in clone.components)
                Engine.Call(copy, "Awake");
            return clone;
        }

        // The object goes at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        internal readonly List<Component> components = new List<Component>();
        readonly bool prefab;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform { gameObject = this };
            if (!prefab)
                Engine.objects.Add(this);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(gameObject => gameObject.tag == tag);

        public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

        // Awake runs at once on a live object, after the build on a scene that is loading, never on a prefab.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is UI.Text || component is UI.RawImage)
                transform = new RectTransform { gameObject = this, position = transform.position };
            components.Add(component);
            if (!prefab && !Engine.loading)
                Engine.Call(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool started;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject gameObject)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = gameObject;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        // Unity's log: standard error.
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        /// <summary>
        /// Adds the vector directly to position, while Unity's Translate moves along the object's
        /// own rotated axes by default.
        /// </summary>
        public void Translate(Vector3 translation) => position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
    }

    public class RectTransform : Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
    }

    // Makes no sound.
    public class AudioSource : Component
    {
        public void Play() { }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0;
    }
}
