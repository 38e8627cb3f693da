// Stands in for Unity's Rect (only as GUILayout.BeginArea's area, which draws nothing).
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }
}
