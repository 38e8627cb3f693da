using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; }

        public static Color backgroundColor { get; set; }

        public static Color color { get; set; }
    }
}

