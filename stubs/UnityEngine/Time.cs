// Stands in for Unity's Time: scaled game time, 60 frames a second.
namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float time { get { return (float)now; } }

        public static float deltaTime { get; internal set; }

        public static float fixedDeltaTime { get; } = 0.02f;

        public static float timeScale { get; set; } = 1f;

        internal static int frameCount;
    }
}
