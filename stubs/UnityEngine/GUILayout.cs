using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
            throw new System.NotImplementedException();
        }

        public static void EndArea()
        {
            throw new System.NotImplementedException();
        }

        public static void FlexibleSpace()
        {
            throw new System.NotImplementedException();
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
            throw new System.NotImplementedException();
        }

        public static void EndHorizontal()
        {
            throw new System.NotImplementedException();
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
            throw new System.NotImplementedException();
        }

        public static void EndVertical()
        {
            throw new System.NotImplementedException();
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            throw new System.NotImplementedException();
        }

        public static void EndScrollView()
        {
            throw new System.NotImplementedException();
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            throw new System.NotImplementedException();
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            throw new System.NotImplementedException();
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            throw new System.NotImplementedException();
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            throw new System.NotImplementedException();
        }

        public static GUILayoutOption Width(float width)
        {
            throw new System.NotImplementedException();
        }
    }
}

