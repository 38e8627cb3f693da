// Stands in for Unity's ExecuteInEditMode attribute (no editor here; it changes nothing).
namespace UnityEngine
{
    public sealed class ExecuteInEditMode : System.Attribute
    {
    }
}
