using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Application
    {
        public static void OpenURL(string url)
        {
            throw new System.NotImplementedException();
        }

        public static int targetFrameRate { get; set; }

        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            throw new System.NotImplementedException();
        }

        public static void LoadLevel(string name)
        {
            throw new System.NotImplementedException();
        }

        public static void LoadLevelAdditive(string name)
        {
            throw new System.NotImplementedException();
        }

        public static void Quit()
        {
            throw new System.NotImplementedException();
        }

        public static string persistentDataPath { get; set; }

        public static string dataPath { get; set; }
    }
}

