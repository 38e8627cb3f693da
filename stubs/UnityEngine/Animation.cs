using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public bool Play()
        {
            throw new System.NotImplementedException();
        }

        public bool Play(string animation)
        {
            throw new System.NotImplementedException();
        }

        public void Sample()
        {
            throw new System.NotImplementedException();
        }

        public void Stop()
        {
            throw new System.NotImplementedException();
        }
    }
}

