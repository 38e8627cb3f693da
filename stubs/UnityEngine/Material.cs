// Stands in for Unity's Material: shader values kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();

        public void SetFloat(string propertyName, float value)
        {
            m_floats[propertyName] = value;
        }
    }
}
