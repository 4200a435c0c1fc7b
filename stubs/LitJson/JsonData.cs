// Replacement for LitJson.JsonData: a JSON value (object, bool, number or string). Only what the project's
// code calls. As in LitJson, an empty JsonData becomes an object when a key is set, and wrapping any other
// kind of value than bool, int, long, double or string is refused.
using System;
using System.Collections.Generic;

namespace LitJson
{
    public class JsonData
    {
        Dictionary<string, JsonData> m_Object;
        readonly object m_Value;

        public JsonData() { }

        public JsonData(object obj)
        {
            if (!(obj is bool || obj is int || obj is long || obj is double || obj is string))
                throw new ArgumentException("Unable to wrap the given object with JsonData");
            m_Value = obj;
        }

        public bool IsObject => m_Object != null;
        public bool IsBoolean => m_Value is bool;
        public bool IsString => m_Value is string;

        public ICollection<string> Keys => Object.Keys;

        public JsonData this[string key]
        {
            get => Object[key];
            set => Object[key] = value;
        }

        Dictionary<string, JsonData> Object
        {
            get
            {
                if (m_Object == null && m_Value == null)
                    m_Object = new Dictionary<string, JsonData>();
                return m_Object ?? throw new InvalidOperationException("Instance of JsonData is not a dictionary");
            }
        }

        public static explicit operator bool(JsonData data) => (bool)data.m_Value;
        public static explicit operator string(JsonData data) => (string)data.m_Value;
        public static explicit operator double(JsonData data) => Convert.ToDouble(data.m_Value);
    }
}
