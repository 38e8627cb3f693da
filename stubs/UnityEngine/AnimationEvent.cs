// Stands in for Unity's AnimationEvent: the values an animation event passes to a script.
namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public int intParameter;
        public float floatParameter;
    }
}
