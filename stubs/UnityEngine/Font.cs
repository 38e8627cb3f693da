// Stands in for Unity's Font: a font under Resources (.ttf), named after its file; no glyphs.
namespace UnityEngine
{
    public sealed class Font : Object
    {
    }
}
