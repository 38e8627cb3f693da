// Stands in for Unity's AudioRolloffMode.
namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Linear
    }
}
