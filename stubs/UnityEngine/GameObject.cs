// Stands in for Unity's GameObject: a named, tagged node holding components; active state and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool template;   // a root outside the scene: a prefab asset, or a file still being read
        internal bool keep;       // DontDestroyOnLoad
        internal bool m_active = true;
        internal readonly List<string> buttons = new List<string>();   // messages that buttons send to this object

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool template)
        {
            this.name = name;
            this.template = template;
            AddRaw(new Transform());
            if (!template) Engine.roots.Add(this);
        }

        public Transform transform { get; private set; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get { return m_active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_active || destroyed) return false;
                Transform parent = transform.m_parent;
                return (object)parent != null ? parent.gameObject.activeInHierarchy : !template;
            }
        }

        public void SetActive(bool value)
        {
            if (m_active == value || destroyed) return;
            m_active = value;
            Engine.Sync(this);
        }

        internal Component AddRaw(Component c)
        {
            c.m_gameObject = this;
            components.Add(c);
            if (c is Transform t) transform = t;
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            }
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => (T)c).ToArray();
        }

        /// <summary>Every T on this object and its active descendants.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>(GetComponents<T>());
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            Component c = AddRaw((Component)Activator.CreateInstance(typeof(T)));
            Engine.Sync(this);
            return (T)c;
        }

        /// <summary>Calls the method of that name (public or private) on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (activeInHierarchy && !Engine.Send(this, methodName, value))
            {
                Debug.LogError("SendMessage: no script on " + name + " has " + methodName);
            }
        }

        /// <summary>SendMessage to this object and every active descendant.</summary>
        public void BroadcastMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            Engine.Send(this, methodName, value);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.BroadcastMessage(methodName, value);
            }
        }

        /// <summary>An active object by name, or by path (`Parent/Child`).</summary>
        public static GameObject Find(string name)
        {
            return Engine.Find(name, false);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.ActiveObjects().Find(go => go.tag == tag);
        }
    }
}
