// Stands in for Unity's Collider: a box of `size` centred on the object's world position.
namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        public bool enabled { get; set; } = true;
    }
}
