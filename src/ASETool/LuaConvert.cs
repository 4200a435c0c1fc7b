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
    }
}
