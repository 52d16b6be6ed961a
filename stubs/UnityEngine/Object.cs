// Stand-in for the Unity engine, which no registry serves: objects, components and the transform,
// with only the members the game's scripts call and the few the example host needs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Takes a GameObject, with its children, out of the scene.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is removed; passing a component does nothing here, while Unity's
            // Destroy would remove that component.
            if (obj is GameObject gameObject)
                EngineHost.Remove(gameObject);
        }

        /// <summary>
        /// Copies the object and its components into the scene at the given place, named as the
        /// engine names copies; a field that pointed at the original or one of its components
        /// points at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only this object's own components are copied; children are not, unlike Unity, which
            // copies the whole hierarchy under the original.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var copies = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
            var clones = new List<Component>();
            foreach (Component component in original.components)
            {
                if (component is Transform)
                    continue;
                Component clone = component.Clone();
                copies[component] = clone;
                clones.Add(clone);
            }
            foreach (Component clone in clones)
            {
                for (Type type = clone.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(clone);
                        if (value != null && copies.TryGetValue(value, out object replacement))
                            field.SetValue(clone, replacement);
                    }
                }
            }
            foreach (Component clone in clones)
                copy.Attach(clone);
            return copy;
        }

        /// <summary>Every component of the type on the scene's active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject gameObject in EngineHost.objects)
            {
                if (gameObject.activeInHierarchy)
                    found.AddRange(gameObject.GetComponents<T>());
            }
            return found.ToArray();
        }

        /// <summary>Keeps the object's root, and so the object, when another scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject gameObject)
                gameObject.transform.root.gameObject.keptOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool inScene;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            EngineHost.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also runs OnEnable or OnDisable, and Awake on an
            // object's first activation.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                    return found;
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match)
                    found.Add(match);
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            Attach(component);
            return component;
        }

        /// <summary>The first active object in the scene with the tag, or null.</summary>
        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined simply matches nothing and gives null here, unlike Unity,
            // which throws.
            foreach (GameObject gameObject in EngineHost.objects)
            {
                if (gameObject.tag == tag && gameObject.activeInHierarchy)
                    return gameObject;
            }
            return null;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (inScene && activeInHierarchy)
                EngineHost.Awake(component);
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone()
        {
            Component clone = (Component)MemberwiseClone();
            clone.awoken = false;
            clone.started = false;
            return clone;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Transform parent { get; set; }
        public Transform root => parent == null ? this : parent.root;
    }
}
