using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Color
    {
        public float r;

        public float g;

        public float b;

        public float a;

        public Color(float r, float g, float b)
        {
            throw new System.NotImplementedException();
        }

        public Color(float r, float g, float b, float a)
        {
            throw new System.NotImplementedException();
        }

        public static Color red { get; set; }

        public static Color green { get; set; }

        public static Color yellow { get; set; }

        public static Color cyan { get; set; }

        public static Color white { get; set; }

        public static bool operator ==(Color lhs, Color rhs)
        {
            throw new System.NotImplementedException();
        }

        public static bool operator !=(Color lhs, Color rhs)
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

