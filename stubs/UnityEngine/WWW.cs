// Stands in for Unity's WWW: reads file:// addresses at once (a coroutine yielding it goes on in the next
// frame); there is no network, so any other address, or a missing file, gives no text and an error.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class WWW
    {
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? new Uri(url).LocalPath : null;
            bool readable = path != null && File.Exists(path);
            text = readable ? File.ReadAllText(path) : "";
            error = readable ? null : "Cannot read " + url;
        }

        public string text { get; private set; }

        public string error { get; private set; }
    }
}
