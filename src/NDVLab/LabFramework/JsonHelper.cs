/*
 * Uses reflection to convert between LitJson data and types made of public numeric fields,
 * matching each JSON key to the field of the same name.
 */
using System;
using System.Reflection;
using LitJson;

namespace NDVLab.LabFramework
{
    public static class JsonHelper
    {
        /// <summary>
        /// 按同名键填写类型的公共 float 字段（如 Color 的 r,g,b,a），缺的键取默认值
        /// </summary>
        public static object ToInstanDataByInfo(JsonData data, Type type)
        {
            // The type needs a parameterless constructor. For a struct such as Color, the boxed
            // copy is filled and then returned, so the field values are kept.
            object obj = Activator.CreateInstance(type);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (data.ContainsKey(f.Name))
                {
                    f.SetValue(obj, data[f.Name].AsFloat);
                }
            }
            return obj;
        }

        /// <summary>
        /// 把对象的每个公共字段写成同名的 double 键
        /// </summary>
        public static JsonData ToJsonByClass<T>(T obj)
        {
            JsonData data = new JsonData();
            // Fields are read from the static type T, so fields that exist only on a derived
            // runtime type are skipped. Color(1,0.5,0,1) gives r 1, g 0.5, b 0, a 1.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                data[f.Name] = Convert.ToDouble(f.GetValue(obj));
            }
            return data;
        }
    }
}
