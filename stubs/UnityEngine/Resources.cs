using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            throw new System.NotImplementedException();
        }

        public static void UnloadUnusedAssets()
        {
            throw new System.NotImplementedException();
        }
    }
}

