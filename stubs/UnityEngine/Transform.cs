using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Transform parent { get; set; }

        public Vector3 position { get; set; }

        public Vector3 localPosition { get; set; }
    }
}

