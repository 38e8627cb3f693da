// Stands in for Unity's GUILayoutOption: a layout hint, ignored.
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
    }
}
