using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        public string text { get; set; }

        public Color color { get; set; }
    }
}

