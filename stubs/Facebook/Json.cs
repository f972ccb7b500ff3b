// Plain stand-in for the Facebook SDK's MiniJSON: JSON text to plain objects and back.
// Built on System.Text.Json; the SDK stand-in reads its graph data file with it.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>
        /// Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, numbers long
        /// or double, and strings, booleans and null themselves. Invalid JSON throws.
        /// </summary>
        public static object Deserialize(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return Read(document.RootElement);
            }
        }

        /// <summary>The JSON text of dictionaries, lists, strings, numbers, booleans and null.</summary>
        public static string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, options);
        }

        static object Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var members = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) members[p.Name] = Read(p.Value);
                    return members;
                case JsonValueKind.Array:
                    var items = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) items.Add(Read(item));
                    return items;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long whole) ? whole : (object)e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
