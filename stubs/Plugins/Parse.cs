// Stand-in for the Parse Unity SDK: a local object store in a folder (environment variable
// PARSE_DIR, else cloud/ under the working folder). An object is the file <dir>/<className>/<id>
// (tab-separated lines: "updatedAt time", then "key url" of each value: the game stores only
// ParseFiles); a ParseFile is <dir>/files/<generated name>. Tasks complete at once; a write
// that fails faults its task.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Parse
{
    public class ParseObject
    {
        const string IdChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        readonly string m_className;
        readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        internal static string Folder
        {
            get { return Path.GetFullPath(Environment.GetEnvironmentVariable("PARSE_DIR") ?? "cloud"); }
        }

        /// <summary>
        /// The game chains each task it keeps with ContinueWith (run on the thread pool, as in Unity)
        /// and polls it from later frames. Frames here take no wall time, so the next frame waits
        /// (at most 2 s) until the pool has run at least one more item and then stays idle for 10 ms,
        /// as a real frame's length would let the continuations finish. A task asked for on the pool
        /// (inside such a continuation) is covered by the wait that the first task posted.
        /// </summary>
        internal static T AwaitContinuation<T>(T task)
        {
            if (Thread.CurrentThread.IsThreadPoolThread)
            {
                return task;
            }
            long done = ThreadPool.CompletedWorkItemCount + ThreadPool.PendingWorkItemCount + 1;
            Prime31.Prime31Reports.Post(() =>
            {
                Stopwatch watch = Stopwatch.StartNew();
                Stopwatch idle = Stopwatch.StartNew();
                long seen = -1;
                while (watch.ElapsedMilliseconds < 2000 && (seen < done || idle.ElapsedMilliseconds < 10))
                {
                    if (ThreadPool.CompletedWorkItemCount != seen || ThreadPool.PendingWorkItemCount > 0)
                    {
                        seen = ThreadPool.CompletedWorkItemCount;
                        idle.Restart();
                    }
                    Thread.Sleep(1);
                }
            });
            return task;
        }

        public ParseObject(string className)
        {
            m_className = className;
        }

        public static ParseQuery<ParseObject> GetQuery(string className)
        {
            return new ParseQuery<ParseObject>(className);
        }

        public object this[string key] { set { m_values[key] = value; } }

        public T Get<T>(string key)
        {
            return (T)m_values[key];
        }

        public string ObjectId { get; private set; }

        public DateTime? UpdatedAt { get; private set; }

        static string PathOf(string className, string objectId)
        {
            return Path.Combine(Folder, className, objectId);
        }

        public Task SaveAsync()
        {
            if (ObjectId == null)
            {
                char[] id = new char[10];
                for (int i = 0; i < id.Length; i++)
                {
                    id[i] = IdChars[System.Random.Shared.Next(IdChars.Length)];
                }
                ObjectId = new string(id);
            }
            UpdatedAt = DateTime.UtcNow;
            List<string> lines = new List<string> { "updatedAt\t" + UpdatedAt.Value.ToString("o") };
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                lines.Add(pair.Key + "\t" + ((ParseFile)pair.Value).Url);
            }
            try
            {
                Directory.CreateDirectory(Path.Combine(Folder, m_className));
                File.WriteAllLines(PathOf(m_className, ObjectId), lines);
            }
            catch (IOException e)
            {
                // A store that cannot be written fails the task, as a failed request does.
                return AwaitContinuation(Task.FromException(e));
            }
            return AwaitContinuation(Task.CompletedTask);
        }

        public Task DeleteAsync()
        {
            File.Delete(PathOf(m_className, ObjectId));
            return Task.CompletedTask;
        }

        /// <summary>
        /// The stored object, or null when there is none with that id.
        /// </summary>
        internal static ParseObject Load(string className, string objectId)
        {
            string path = PathOf(className, objectId);
            if (!File.Exists(path))
            {
                return null;
            }
            ParseObject obj = new ParseObject(className) { ObjectId = objectId };
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split('\t');
                if (fields[0] == "updatedAt")
                {
                    obj.UpdatedAt = DateTime.Parse(fields[1], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                }
                else
                {
                    obj[fields[0]] = new ParseFile(new Uri(fields[1]));
                }
            }
            return obj;
        }
    }

    public class ParseQuery<T> where T : ParseObject
    {
        readonly string m_className;

        internal ParseQuery(string className)
        {
            m_className = className;
        }

        public Task<T> GetAsync(string objectId)
        {
            ParseObject obj = ParseObject.Load(m_className, objectId);
            if (obj == null)
            {
                return ParseObject.AwaitContinuation(Task.FromException<T>(new Exception("No " + m_className + " object with id " + objectId)));
            }
            return ParseObject.AwaitContinuation(Task.FromResult((T)obj));
        }
    }

    public class ParseFile
    {
        readonly string m_name;
        readonly byte[] m_data;

        public ParseFile(string name, byte[] data)
        {
            m_name = name;
            m_data = data;
        }

        internal ParseFile(Uri url)
        {
            Url = url;
        }

        public Task SaveAsync()
        {
            string folder = Path.Combine(ParseObject.Folder, "files");
            string path = Path.Combine(folder, Guid.NewGuid().ToString("N") + "-" + m_name);
            try
            {
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(path, m_data);
            }
            catch (IOException e)
            {
                return ParseObject.AwaitContinuation(Task.FromException(e));
            }
            Url = new Uri(path);
            return ParseObject.AwaitContinuation(Task.CompletedTask);
        }

        public Uri Url { get; private set; }
    }
}
