using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            throw new System.NotImplementedException();
        }

        public static void LogError(object message)
        {
            throw new System.NotImplementedException();
        }

        public static void LogWarning(object message)
        {
            throw new System.NotImplementedException();
        }
    }
}

