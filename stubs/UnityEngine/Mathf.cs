// Stands in for Unity's Mathf.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static bool Approximately(float a, float b)
        {
            // A fixed tolerance here; Unity's scales with the values' magnitude.
            return Math.Abs(a - b) < 0.00001f;
        }
    }
}
