// Replacement for LitJson.JsonMapper: parses JSON text into JsonData with System.Text.Json
// (whole numbers become int, or long when too big; others double).
using System;
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            using (var doc = JsonDocument.Parse(json))
                return ToData(doc.RootElement);
        }

        static JsonData ToData(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var data = new JsonData();
                    data.Inst_object = new System.Collections.Generic.Dictionary<string, JsonData>();
                    foreach (var p in e.EnumerateObject())
                        data[p.Name] = ToData(p.Value);
                    return data;
                case JsonValueKind.String:
                    return new JsonData(e.GetString());
                case JsonValueKind.Number:
                    if (e.TryGetInt32(out int i)) return new JsonData(i);
                    if (e.TryGetInt64(out long l)) return new JsonData(l);
                    return new JsonData(e.GetDouble());
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return new JsonData(e.GetBoolean());
                case JsonValueKind.Null:
                    return null;
                default:
                    // Arrays land here and throw, unlike LitJson, which reads a JSON array into an
                    // array value.
                    throw new JsonException("LitJson replacement: unsupported JSON value " + e.ValueKind);
            }
        }
    }
}
