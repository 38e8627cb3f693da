using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW
    {
        public WWW(string url)
        {
            throw new System.NotImplementedException();
        }

        public string text { get; set; }
    }
}

