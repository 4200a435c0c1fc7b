/*
 * Copies NLua tables into .NET dictionaries and arrays, converting each key and value with
 * Convert.ChangeType.
 */
using System;
using System.Collections.Generic;
using NLua;

namespace ASETool
{
    public static class LuaConvert
    {
        /// <summary>
        /// Lua 表转字典（键、值转换为 K、V）；表为空（nil）返回 null
        /// </summary>
        public static Dictionary<K, V> LuaTable2Dictionary<K, V>(LuaTable table)
        {
            if (table == null)
                return null;
            var dict = new Dictionary<K, V>();
            foreach (var key in table.Keys)
                dict[(K)Convert.ChangeType(key, typeof(K))] = (V)Convert.ChangeType(table[key], typeof(V));
            return dict;
        }

        /// <summary>
        /// Lua 数组表（键 1..n）转数组，值转换为 T
        /// </summary>
        public static T[] LuaTable2Array<T>(LuaTable table)
        {
            var list = new List<T>();
            // Reads indexes 1, 2, 3, … until the first nil, so a table {10, 20, nil, 40} yields
            // [10, 20].
            for (long i = 1; table[i] != null; i++)
                list.Add((T)Convert.ChangeType(table[i], typeof(T)));
            return list.ToArray();
        }
    }
}
