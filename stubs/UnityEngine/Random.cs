// Stands in for Unity's Random; seeded with 0 so that runs repeat.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_random = new System.Random(0);

        /// <summary>min inclusive, max exclusive.</summary>
        public static int Range(int min, int max)
        {
            return min < max ? s_random.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)s_random.NextDouble();
        }

        public static float value { get { return (float)s_random.NextDouble(); } }
    }
}
