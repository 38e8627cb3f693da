// Stands in for Unity's Renderer: nothing is drawn; it holds its material.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [System.NonSerialized] private Material m_material;

        public Material material { get { return m_material ?? (m_material = new Material()); } }
    }
}
