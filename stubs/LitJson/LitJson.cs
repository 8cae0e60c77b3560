// Stand-in for the LitJson library: JsonMapper.ToObject parses with System.Text.Json into JsonData nodes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace LitJson
{
    // One JSON node: an object, an array, or a scalar (string, int, long, double, bool).
    // A JSON null is a null reference, as in LitJson.
    public class JsonData
    {
        private Dictionary<string, JsonData> obj;
        private List<JsonData> arr;
        private object scalar;

        /// <summary>
        /// The constructors are internal, so nodes come only from ToObject in this stub; LitJson's
        /// JsonData has public constructors and can be built and filled by hand.
        /// </summary>
        internal JsonData(object scalar) { this.scalar = scalar; }
        internal JsonData(Dictionary<string, JsonData> obj) { this.obj = obj; }
        internal JsonData(List<JsonData> arr) { this.arr = arr; }

        public int Count
        {
            get
            {
                if (obj != null) return obj.Count;
                if (arr != null) return arr.Count;
                throw new InvalidOperationException("Instance of JsonData is not a collection");
            }
        }

        public JsonData this[string prop_name]
        {
            get { return Object()[prop_name]; }
            set { Object()[prop_name] = value; }
        }

        public JsonData this[int index]
        {
            get
            {
                if (obj != null) return new List<JsonData>(obj.Values)[index];
                return Array()[index];
            }
            set { Array()[index] = value; }
        }

        public override string ToString()
        {
            if (obj != null) return "JsonData object";
            if (arr != null) return "JsonData array";
            if (scalar == null) return "Uninitialized JsonData";
            return Convert.ToString(scalar, CultureInfo.InvariantCulture);
        }

        private Dictionary<string, JsonData> Object()
        {
            if (obj == null) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
            return obj;
        }

        private List<JsonData> Array()
        {
            if (arr == null) throw new InvalidOperationException("Instance of JsonData is not a list");
            return arr;
        }
    }

    public class JsonMapper
    {
        private static readonly JsonDocumentOptions options = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip
        };

        public static JsonData ToObject(string json)
        {
            // Bad input throws System.Text.Json's JsonException here, not LitJson's own
            // JsonException, so a catch for the LitJson type misses it.
            using (JsonDocument doc = JsonDocument.Parse(json, options))
            {
                return ToData(doc.RootElement);
            }
        }

        private static JsonData ToData(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, JsonData> obj = new Dictionary<string, JsonData>();
                    foreach (JsonProperty p in e.EnumerateObject()) obj[p.Name] = ToData(p.Value);
                    return new JsonData(obj);
                case JsonValueKind.Array:
                    List<JsonData> arr = new List<JsonData>();
                    foreach (JsonElement item in e.EnumerateArray()) arr.Add(ToData(item));
                    return new JsonData(arr);
                case JsonValueKind.String:
                    return new JsonData(e.GetString());
                case JsonValueKind.Number:
                    int i;
                    long l;
                    if (e.TryGetInt32(out i)) return new JsonData(i);
                    if (e.TryGetInt64(out l)) return new JsonData(l);
                    return new JsonData(e.GetDouble());
                case JsonValueKind.True:
                    return new JsonData(true);
                case JsonValueKind.False:
                    return new JsonData(false);
                default:
                    return null;
            }
        }
    }

    // Named by the scripts' ExporterFunc delegates (PublishFiles/Assembly-CSharp/ExporterFunc.cs).
    public class JsonWriter
    {
    }
}
