// Replacement for LitJson.JsonMapper: reads JSON text into JsonData (System.Text.Json does the parsing).
// Whole numbers come back as int (or long when too big), others as double, as LitJson gives them.
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            using var doc = JsonDocument.Parse(json);
            return Read(doc.RootElement);
        }

        static JsonData Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var o = new JsonData();
                    foreach (var p in e.EnumerateObject()) o[p.Name] = Read(p.Value);
                    return o;
                case JsonValueKind.String: return new JsonData(e.GetString());
                case JsonValueKind.True: return new JsonData(true);
                case JsonValueKind.False: return new JsonData(false);
                case JsonValueKind.Number:
                    if (e.TryGetInt32(out int i)) return new JsonData(i);
                    if (e.TryGetInt64(out long l)) return new JsonData(l);
                    return new JsonData(e.GetDouble());
                default: throw new JsonException("LitJson replacement: unsupported JSON value " + e.ValueKind);
            }
        }
    }
}
