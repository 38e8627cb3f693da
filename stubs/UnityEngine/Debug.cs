// Stands in for Unity's Debug: messages go to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Out.WriteLine("[warning] " + message);
        }

        public static void LogError(object message)
        {
            Console.Out.WriteLine("[error] " + message);
        }
    }
}
