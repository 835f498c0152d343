// Replacement for TinyJSON (outside JSON library): the Node tree and its node kinds, parsed through System.Text.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace TinyJSON
{
    // A missing key or index reads as an EmptyNode through the indexers and as null through Get.
    // IsNull is true for JSON null and for EmptyNode. ToString is the value's text: a string without
    // quotes, numbers in invariant form, "true"/"false", tables and arrays as JSON, null and empty as "".
    public abstract class Node
    {
        static readonly Node empty = new EmptyNode();
        protected string text = "";

        public static Node Parse(string json)
        {
            using (var doc = JsonDocument.Parse(json))
                return From(doc.RootElement);
        }

        static Node From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var table = new TableNode(e.GetRawText());
                    foreach (var p in e.EnumerateObject()) table.members[p.Name] = From(p.Value);
                    return table;
                case JsonValueKind.Array:
                    var array = new ArrayNode(e.GetRawText());
                    foreach (var item in e.EnumerateArray()) array.items.Add(From(item));
                    return array;
                case JsonValueKind.String:
                    return new StringNode(e.GetString());
                case JsonValueKind.Number:
                    long l;
                    ulong u;
                    if (e.TryGetInt64(out l)) return new IntNode(l);
                    if (e.TryGetUInt64(out u)) return new UIntNode(u);
                    return new NumberNode(e.GetDouble());
                case JsonValueKind.True:
                    return new BoolNode(true);
                case JsonValueKind.False:
                    return new BoolNode(false);
                default:
                    return new NullNode();
            }
        }

        public virtual Node this[string key] { get { return Get(key) ?? empty; } }
        public virtual Node this[int index] { get { return empty; } }
        public virtual Node Get(string key) { return null; }
        public virtual bool IsNull() { return false; }
        public virtual int Count { get { return 0; } }
        public override string ToString() { return text; }

        public class TableNode : Node
        {
            internal readonly Dictionary<string, Node> members = new Dictionary<string, Node>();
            internal TableNode(string json) { text = json; }
            public override Node Get(string key)
            {
                Node node;
                return key != null && members.TryGetValue(key, out node) ? node : null;
            }
        }

        public class ArrayNode : Node
        {
            internal readonly List<Node> items = new List<Node>();
            internal ArrayNode(string json) { text = json; }
            public override Node this[int index] { get { return index >= 0 && index < items.Count ? items[index] : empty; } }
            public override int Count { get { return items.Count; } }
        }

        public class StringNode : Node { public StringNode(string value) { text = value; } }
        public class IntNode : Node { public IntNode(long value) { text = value.ToString(CultureInfo.InvariantCulture); } }
        public class UIntNode : Node { public UIntNode(ulong value) { text = value.ToString(CultureInfo.InvariantCulture); } }
        public class NumberNode : Node { public NumberNode(double value) { text = value.ToString("R", CultureInfo.InvariantCulture); } }
        public class BoolNode : Node { public BoolNode(bool value) { text = value ? "true" : "false"; } }

        public class NullNode : Node { public override bool IsNull() { return true; } }
        public class EmptyNode : Node { public override bool IsNull() { return true; } }
    }
}
