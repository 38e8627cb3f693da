using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity { get; set; }
    }
}

