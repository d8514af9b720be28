// Stand-in for the Unity engine (not Unity's code): objects, the hierarchy and Instantiate's cloning,
// as plain as the game's scripts allow.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            bool held = Behaviour.hold;
            Behaviour.hold = true;
            Clone(original as GameObject ?? (original as Component).gameObject, null, map);
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    Copy(pair.Key, pair.Value, map);
            Behaviour.hold = held;
            Behaviour.Refresh();
            return (T)map[original];
        }

        static void Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null)
                copy.transform.SetParent(parent, false);
            foreach (Component component in source.components)
                map[component] = copy.Add((Component)Activator.CreateInstance(component.GetType(), true));
            foreach (Transform child in source.transform.children.ToArray())
                Clone(child.gameObject, copy.transform, map);
        }

        // Copies the fields below the engine's base classes, re-pointing references into the original's hierarchy.
        static void Copy(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    field.SetValue(to, value is Object reference && map.TryGetValue(reference, out Object counterpart) ? counterpart : value);
                }
            if (from is Behaviour behaviour)
                ((Behaviour)to).enabled = behaviour.enabled;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).persistent = true;
        }

        public static void DestroyImmediate(Object obj)
        {
            ((GameObject)obj).Destroy();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Behaviour.all.Where(b => b is T && b.gameObject.activeInHierarchy).Cast<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool persistent, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new RectTransform { gameObject = this };
            all.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; }
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Behaviour.Refresh();
        }

        public T GetComponent<T>()
        {
            foreach (object component in components.Prepend(transform))
                if (component is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is Behaviour behaviour)
                Behaviour.all.Add(behaviour);
            Behaviour.Refresh();
            return component;
        }

        internal void Destroy()
        {
            destroyed = true;
            all.Remove(this);
            transform.parent?.children.Remove(transform);
            foreach (Component component in components)
                Behaviour.all.Remove(component as Behaviour);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Destroy();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }
        public Transform root => parent == null ? this : parent.root;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                position = world;
            Behaviour.Refresh();
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 sizeDelta;

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal)
                sizeDelta.x = size;
            else
                sizeDelta.y = size;
        }
    }
}
