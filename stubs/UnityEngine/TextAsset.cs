// Stands in for Unity's TextAsset: a text file under Resources (.xml).
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }
}
