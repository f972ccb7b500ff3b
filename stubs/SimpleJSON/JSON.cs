// Working replacement for SimpleJSON: parses JSON text into a JSONNode, on System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        /// <summary>The text's root node; no text gives a missing node. Invalid JSON throws.</summary>
        public static JSONNode Parse(string text)
        {
            if (text == null) return JSONNode.Missing;
            using (JsonDocument document = JsonDocument.Parse(text))
            {
                return new JSONNode(document.RootElement.Clone());
            }
        }
    }
}
