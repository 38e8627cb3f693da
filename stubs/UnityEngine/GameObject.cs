using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public Transform transform { get; set; }

        public void SetActive(bool value)
        {
            throw new System.NotImplementedException();
        }

        public T GetComponent<T>() where T : Component
        {
            throw new System.NotImplementedException();
        }

        public T AddComponent<T>() where T : Component
        {
            throw new System.NotImplementedException();
        }

        public static GameObject Find(string name)
        {
            throw new System.NotImplementedException();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            throw new System.NotImplementedException();
        }
    }
}

