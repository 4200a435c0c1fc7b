// Replacement for LitJson.JsonData: a JSON value (object, string, int, long, double, bool or null) that the
// code reads and builds by key, and writes back as JSON text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        object m_Value;

        /// <summary>The members of an object value, in the order they were set.</summary>
        public IDictionary<string, JsonData> Inst_object;

        public JsonData() { }

        public JsonData(object obj)
        {
            if (obj is JsonData d)
            {
                m_Value = d.m_Value;
                Inst_object = d.Inst_object;
            }
            else if (obj is float f)
                m_Value = (double)f;
            else if (obj == null || obj is bool || obj is int || obj is long || obj is double || obj is string)
                m_Value = obj;
            else
                throw new ArgumentException("Unable to wrap of type " + obj.GetType() + " with JsonData");
        }

        public static implicit operator JsonData(int v) => new JsonData(v);
        public static implicit operator JsonData(bool v) => new JsonData(v);
        public static implicit operator JsonData(double v) => new JsonData(v);
        public static implicit operator JsonData(string v) => new JsonData(v);

        public bool IsObject => Inst_object != null;
        public bool IsBoolean => m_Value is bool;
        public bool IsInt => m_Value is int;
        public bool IsDouble => m_Value is double;
        public bool IsString => m_Value is string;

        public int AsInt => Convert.ToInt32(m_Value, CultureInfo.InvariantCulture);
        public float AsFloat => Convert.ToSingle(m_Value, CultureInfo.InvariantCulture);
        public bool AsBool => (bool)m_Value;
        public string AsString => m_Value as string ?? (IsObject ? ToJson() : Convert.ToString(m_Value, CultureInfo.InvariantCulture));

        public static explicit operator bool(JsonData data) => (bool)data.m_Value;
        public static explicit operator string(JsonData data) => (string)data.m_Value;
        public static explicit operator double(JsonData data) => Convert.ToDouble(data.m_Value, CultureInfo.InvariantCulture);

        public ICollection<string> Keys => Object.Keys;

        public bool ContainsKey(string key) => IsObject && Inst_object.ContainsKey(key);

        /// <summary>A member of an object value; setting one makes this value an object.</summary>
        public JsonData this[string key]
        {
            get => Object[key];
            set => Object[key] = value;
        }

        IDictionary<string, JsonData> Object
        {
            get
            {
                // In LitJson, using keys on a value holding a string, number or bool throws
                // InvalidOperationException. This stub silently turns it into an empty object and
                // drops the value.
                if (Inst_object == null)
                {
                    Inst_object = new Dictionary<string, JsonData>();
                    m_Value = null;
                }
                return Inst_object;
            }
        }

        public string ToJson()
        {
            var sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        void Write(StringBuilder sb)
        {
            if (IsObject)
            {
                sb.Append('{');
                sb.Append(string.Join(",", Inst_object.Select(kv => JsonSerializer.Serialize(kv.Key) + ":" + (kv.Value == null ? "null" : kv.Value.ToJson()))));
                sb.Append('}');
            }
            else if (m_Value is double d)
            {
                string s = d.ToString("R", CultureInfo.InvariantCulture);
                sb.Append(s.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0 ? s + ".0" : s);
            }
            else if (m_Value is bool b)
                sb.Append(b ? "true" : "false");
            else if (m_Value is string str)
                sb.Append(JsonSerializer.Serialize(str));
            else
                sb.Append(m_Value == null ? "null" : Convert.ToString(m_Value, CultureInfo.InvariantCulture));
        }
    }
}
