using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Input
    {
        public static bool GetMouseButtonUp(int button)
        {
            throw new System.NotImplementedException();
        }

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyUp(KeyCode key)
        {
            throw new System.NotImplementedException();
        }

        public static bool multiTouchEnabled { get; set; }
    }
}

