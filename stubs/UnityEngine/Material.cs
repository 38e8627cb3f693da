using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Material : Object
    {
        public void SetFloat(string propertyName, float value)
        {
            throw new System.NotImplementedException();
        }
    }
}

