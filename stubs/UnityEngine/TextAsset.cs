// Stands in for Unity's TextAsset: a text file under Resources (.xml, .txt).
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
        public byte[] bytes;
    }
}
