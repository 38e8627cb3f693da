// Stands in for Unity's TextMesh: text kept, shown by `show`.
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        public string text { get; set; }

        public Color color { get; set; }

        public override string Describe()
        {
            return Quoted("text", text);
        }
    }
}
