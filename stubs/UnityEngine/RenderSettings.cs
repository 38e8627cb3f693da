// Stands in for Unity's RenderSettings: only the scene's ambient light colour, kept (nothing is drawn here).
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }
}
