using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main { get; set; }

        public float orthographicSize { get; set; }

        public Ray ScreenPointToRay(Vector3 position)
        {
            throw new System.NotImplementedException();
        }
    }
}

