// Stand-in for the Prime31 shared utilities (Prime31.Utils), with two helpers of the Prime31
// stand-ins (billing, Play Game Services, Facebook): answers on a later frame, and a local store.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            System.Console.WriteLine(Json.encode(obj));
        }
    }

    /// <summary>
    /// The real plug-ins answer from the Java side on a later frame; so do the stand-ins: a report
    /// posted now runs in the next Update of this hidden object (kept across scene loads).
    /// </summary>
    internal class Prime31Reports : MonoBehaviour
    {
        static Prime31Reports s_instance;
        readonly Queue<Action> m_reports = new Queue<Action>();

        public static void Post(Action report)
        {
            if (s_instance == null)
            {
                GameObject go = new GameObject("prime31");
                DontDestroyOnLoad(go);
                s_instance = go.AddComponent<Prime31Reports>();
            }
            s_instance.m_reports.Enqueue(report);
        }

        void Update()
        {
            // Reports posted while these run wait for the next frame.
            for (int i = m_reports.Count; i > 0; i--)
            {
                m_reports.Dequeue()();
            }
        }
    }

    /// <summary>
    /// A small file under Application.persistentDataPath, one row a line, fields split by tabs.
    /// </summary>
    internal static class LocalStore
    {
        public static List<string[]> Read(string fileName)
        {
            string path = Path.Combine(Application.persistentDataPath, fileName);
            List<string[]> rows = new List<string[]>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    rows.Add(line.Split('\t'));
                }
            }
            return rows;
        }

        public static void Write(string fileName, List<string[]> rows)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, fileName), rows.ConvertAll(row => string.Join("\t", row)));
        }
    }
}
