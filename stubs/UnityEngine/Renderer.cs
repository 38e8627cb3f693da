using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material { get; set; }
    }
}

