// Stands in for Unity's WWW: reads file:// addresses at once (a coroutine yielding it goes on in the next
// frame); there is no network, so any other address gives no text.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class WWW
    {
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? new Uri(url).LocalPath : null;
            text = path != null && File.Exists(path) ? File.ReadAllText(path) : "";
        }

        public string text { get; private set; }
    }
}
