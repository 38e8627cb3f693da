using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Prime31
{
    public static class Json
    {
        public static string encode(object obj)
        {
            throw new System.NotImplementedException();
        }
    }
}

