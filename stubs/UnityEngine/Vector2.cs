using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;

        public float y;

        public Vector2(float x, float y)
        {
            throw new System.NotImplementedException();
        }

        public static bool operator ==(Vector2 lhs, Vector2 rhs)
        {
            throw new System.NotImplementedException();
        }

        public static bool operator !=(Vector2 lhs, Vector2 rhs)
        {
            throw new System.NotImplementedException();
        }

        public override bool Equals(object o)
        {
            throw new System.NotImplementedException();
        }

        public override int GetHashCode()
        {
            throw new System.NotImplementedException();
        }
    }
}

