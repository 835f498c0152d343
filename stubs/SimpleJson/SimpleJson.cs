// Replacement for SimpleJson (outside JSON library): JsonObject, JsonArray, TryDeserializeObject and SerializeObject over System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJson
{
    // ToString gives the JSON text, as SerializeObject does.
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    public class JsonArray : List<object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    // Objects become JsonObject, arrays JsonArray, whole numbers long, other numbers double.
    public static class SimpleJson
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        public static bool TryDeserializeObject(string json, out object obj)
        {
            obj = null;
            if (json == null) return false;
            try
            {
                using (var doc = JsonDocument.Parse(json))
                    obj = ToValue(doc.RootElement);
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        public static string SerializeObject(object json)
        {
            return JsonSerializer.Serialize(json, typeof(object), options);
        }

        static object ToValue(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var obj = new JsonObject();
                    foreach (var p in e.EnumerateObject()) obj[p.Name] = ToValue(p.Value);
                    return obj;
                case JsonValueKind.Array:
                    var array = new JsonArray();
                    foreach (var item in e.EnumerateArray()) array.Add(ToValue(item));
                    return array;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    long l;
                    if (e.TryGetInt64(out l)) return l;
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
