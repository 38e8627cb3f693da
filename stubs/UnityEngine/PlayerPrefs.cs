using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static bool HasKey(string key)
        {
            throw new System.NotImplementedException();
        }

        public static string GetString(string key, string defaultValue)
        {
            throw new System.NotImplementedException();
        }

        public static void SetString(string key, string value)
        {
            throw new System.NotImplementedException();
        }

        public static void DeleteKey(string key)
        {
            throw new System.NotImplementedException();
        }

        public static int GetInt(string key)
        {
            throw new System.NotImplementedException();
        }

        public static void SetInt(string key, int value)
        {
            throw new System.NotImplementedException();
        }

        public static float GetFloat(string key, float defaultValue)
        {
            throw new System.NotImplementedException();
        }

        public static void SetFloat(string key, float value)
        {
            throw new System.NotImplementedException();
        }
    }
}

