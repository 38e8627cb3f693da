// Stands in for Unity's Component: a part of a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return m_gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return m_gameObject.GetComponents<T>();
        }

        /// <summary>What the host runner's `show` prints after the object's name (null: nothing).</summary>
        public virtual string Describe()
        {
            return null;
        }

        /// <summary>`key="value"` on one line, for Describe; null when value is null.</summary>
        protected static string Quoted(string key, string value)
        {
            return value == null ? null : key + "=\"" + value.Replace("\n", "\\n") + "\"";
        }
    }
}
