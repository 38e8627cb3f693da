using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; }

        public void Invoke(string methodName, float time)
        {
            throw new System.NotImplementedException();
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            throw new System.NotImplementedException();
        }

        public void CancelInvoke(string methodName)
        {
            throw new System.NotImplementedException();
        }

        public void StartCoroutine(IEnumerator routine)
        {
            throw new System.NotImplementedException();
        }
    }
}

