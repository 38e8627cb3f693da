// Stands in for Unity's GUI: IMGUI settings, kept and not drawn.
namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; }

        public static Color backgroundColor { get; set; }

        public static Color color { get; set; }
    }
}
