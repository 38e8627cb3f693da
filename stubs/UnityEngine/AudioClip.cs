// Stands in for Unity's AudioClip: a sound under Resources, named after its file; every clip lasts 1 s.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get { return 1f; } }
    }
}
