using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Random
    {
        public static int Range(int min, int max)
        {
            throw new System.NotImplementedException();
        }

        public static float Range(float min, float max)
        {
            throw new System.NotImplementedException();
        }

        public static float value { get; set; }
    }
}

