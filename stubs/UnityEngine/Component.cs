using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; set; }

        public Transform transform { get; set; }

        public T GetComponent<T>() where T : Component
        {
            throw new System.NotImplementedException();
        }

        public T[] GetComponents<T>() where T : Component
        {
            throw new System.NotImplementedException();
        }
    }
}

