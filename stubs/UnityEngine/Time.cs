using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; set; }

        public static float fixedDeltaTime { get; set; }

        public static float timeScale { get; set; }

        public static float time { get; set; }
    }
}

