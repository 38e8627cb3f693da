// Stands in for Unity's Application: scene loading, quitting, URLs and folders.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string s_persistentDataPath;

        public static int targetFrameRate { get; set; }

        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("[url] " + url);
        }

        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            return File.Exists(Engine.ScenePath(levelName));
        }

        /// <summary>At the end of the frame, as in Unity.</summary>
        public static void LoadLevel(string name)
        {
            Engine.QueueLoad(name, false);
        }

        public static void LoadLevelAdditive(string name)
        {
            Engine.QueueLoad(name, true);
        }

        public static void Quit()
        {
            Engine.QueueQuit();
        }

        /// <summary>The folder in GAME_DATA_DIR, else save/ under the working folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_persistentDataPath == null)
                {
                    string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    s_persistentDataPath = string.IsNullOrEmpty(dir) ? Path.Combine(Directory.GetCurrentDirectory(), "save") : dir;
                    Directory.CreateDirectory(s_persistentDataPath);
                }
                return s_persistentDataPath;
            }
        }

        public static string dataPath { get { return Engine.RootFolder; } }
    }
}
