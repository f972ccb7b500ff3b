// Working replacement for SimpleJSON: one node of parsed JSON.
// A key or index that is not there gives a missing node, which can still be indexed, has Count 0
// and reads as null.
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        internal static readonly JSONNode Missing = new JSONNode();

        readonly JsonElement element;
        readonly bool exists;

        JSONNode() { }

        internal JSONNode(JsonElement element)
        {
            this.element = element;
            exists = true;
        }

        /// <summary>The object's member of that name.</summary>
        public JSONNode this[string key]
        {
            get
            {
                if (exists && element.ValueKind == JsonValueKind.Object && key != null && element.TryGetProperty(key, out JsonElement value))
                    return new JSONNode(value);
                return Missing;
            }
        }

        /// <summary>The array's element at that index, or the object's member in that place.</summary>
        public JSONNode this[int index]
        {
            get
            {
                if (index < 0 || index >= Count) return Missing;
                if (element.ValueKind == JsonValueKind.Array) return new JSONNode(element[index]);
                return new JSONNode(element.EnumerateObject().ElementAt(index).Value);
            }
        }

        /// <summary>Elements of an array, members of an object, else 0.</summary>
        public int Count
        {
            get
            {
                if (!exists) return 0;
                if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
                if (element.ValueKind == JsonValueKind.Object) return element.EnumerateObject().Count();
                return 0;
            }
        }

        /// <summary>
        /// A string's value, a number's text ("20"), "true"/"false", an object's or array's JSON
        /// text; null for JSON null and for a missing node.
        /// </summary>
        public static implicit operator string(JSONNode node)
        {
            if (ReferenceEquals(node, null) || !node.exists) return null;
            switch (node.element.ValueKind)
            {
                case JsonValueKind.String: return node.element.GetString();
                case JsonValueKind.Null: return null;
                case JsonValueKind.True: return "true";
                case JsonValueKind.False: return "false";
                default: return node.element.GetRawText();
            }
        }

        /// <summary>The node's JSON text; "null" for a missing node.</summary>
        public override string ToString()
        {
            return exists ? element.GetRawText() : "null";
        }
    }
}
