using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Round(float f)
        {
            throw new System.NotImplementedException();
        }

        public static float Floor(float f)
        {
            throw new System.NotImplementedException();
        }

        public static bool Approximately(float a, float b)
        {
            throw new System.NotImplementedException();
        }
    }
}

