using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public int intParameter;

        public float floatParameter;
    }
}

