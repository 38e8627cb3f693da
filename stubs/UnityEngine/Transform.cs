// Stands in for Unity's Transform: parent and children, positions (world = parent's world + local).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a parent and child tree with positions where world equals the parent's world plus
    /// local, ignoring rotation and scale, unlike Unity, where the parent's rotation and scale also
    /// apply.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get { return (object)m_parent != null ? m_parent.position + localPosition : localPosition; }
            set { localPosition = (object)m_parent != null ? value - m_parent.position : value; }
        }

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                Vector3 world = position;
                Attach(value);
                position = world;
                Engine.Sync(gameObject);
            }
        }

        internal void Attach(Transform newParent)
        {
            GameObject go = gameObject;
            if ((object)m_parent != null) m_parent.children.Remove(this);
            else Engine.roots.Remove(go);
            m_parent = newParent;
            if ((object)newParent != null) newParent.children.Add(this);
            else if (!go.template) Engine.roots.Add(go);
        }

        /// <summary>A child by name or path below this transform.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
