using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; set; }

        public Vector3 point { get; set; }
    }
}

