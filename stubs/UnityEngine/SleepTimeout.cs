using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class SleepTimeout
    {
        public const int NeverSleep = 0;
    }
}

