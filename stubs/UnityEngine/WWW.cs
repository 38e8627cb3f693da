// Stands in for Unity's WWW: reads file:// addresses at once; there is no network.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class WWW
    {
        public WWW(string url)
        {
            this.url = url;
            string path = url.StartsWith("file://") ? new Uri(url).LocalPath : null;
            if (path != null && File.Exists(path))
            {
                bytes = File.ReadAllBytes(path);
                text = Encoding.UTF8.GetString(bytes);
            }
            else
            {
                error = path != null ? "file not found: " + path : "no network: " + url;
            }
        }

        public string url { get; private set; }

        public string text { get; private set; } = "";

        public byte[] bytes { get; private set; } = new byte[0];

        public string error { get; private set; }

        public bool isDone { get { return true; } }
    }
}
