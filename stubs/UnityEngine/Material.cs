// Stands in for Unity's Material: nothing is drawn, so shader values are dropped.
namespace UnityEngine
{
    public class Material : Object
    {
        public void SetFloat(string propertyName, float value)
        {
        }
    }
}
