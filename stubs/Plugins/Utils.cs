using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            throw new System.NotImplementedException();
        }
    }
}

