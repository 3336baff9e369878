// Stand-in for LitJson (not served here, not LitJson's code): JsonData and JsonMapper over
// System.Text.Json, with only the members this project calls.
using System.Linq;
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        JsonElement _element;

        internal JsonData(JsonElement element) { _element = element; }

        public int Count
        {
            get { return _element.ValueKind == JsonValueKind.Array ? _element.GetArrayLength() : _element.EnumerateObject().Count(); }
        }

        public JsonData this[int index] { get { return new JsonData(_element[index]); } }
        public JsonData this[string key] { get { return new JsonData(_element.GetProperty(key)); } }

        public string ToJson() { return _element.GetRawText(); }

        // A string's own value; anything else as JSON.
        public override string ToString() { return _element.ValueKind == JsonValueKind.String ? _element.GetString() : ToJson(); }
    }

    public static class JsonMapper
    {
        static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static JsonData ToObject(string json) { return new JsonData(JsonDocument.Parse(json).RootElement); }
        public static T ToObject<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
    }
}
