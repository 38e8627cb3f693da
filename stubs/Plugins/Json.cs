// Stand-in for Prime31.Json (MiniJSON based): only encode, done with System.Text.Json.
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Prime31
{
    public static class Json
    {
        static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static string encode(object obj)
        {
            return JsonSerializer.Serialize(obj, s_options);
        }
    }
}
