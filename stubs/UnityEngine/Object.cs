// Stand-in for Unity's Object, GameObject, Component and Behaviour, written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o)
        {
            return o is null || o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool na = IsNull(a);
            bool nb = IsNull(b);
            return na || nb ? na && nb : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Instantiate(original);
        }

        public static void Destroy(Object obj)
        {
            if (obj is not null)
            {
                Engine.doomed.Add(obj);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool root)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (root)
            {
                Engine.roots.Add(this);
            }
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when the tag is not defined
        /// in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return self; }
        }

        public bool activeInHierarchy
        {
            get { return self && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (self != value)
            {
                self = value;
                Engine.Sync(this);
            }
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Exists(r.type.IsInstanceOfType))
                {
                    AddComponent(r.type);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb)
            {
                Engine.SyncBehaviour(mb);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.All())
            {
                Transform t = go.transform;
                int i = path.Length - 1;
                while (i >= 0 && t is not null && t.gameObject.name == path[i])
                {
                    t = t.parentT;
                    i--;
                }
                if (i < 0 && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal void SendMessageAll(string method, object arg, bool includeDisabled)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && (includeDisabled || mb.enabled))
                {
                    Engine.Call(mb, method, arg);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInParent<T>()
        {
            // Every ancestor is searched whatever its active state, whereas Unity's parameterless
            // GetComponentInParent returns only components on active objects.
            for (Transform t = transform; t is not null; t = t.parentT)
            {
                T c = t.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    if (this is MonoBehaviour mb)
                    {
                        Engine.SyncBehaviour(mb);
                    }
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }
}
