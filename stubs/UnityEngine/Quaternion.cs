// Stands in for Unity's Quaternion (rotations are not used by the stand-in).
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }
}
