// Stand-in for the host engine's AgentAttributeInCSharp: the attributes that mark what a component hands
// to Lua and how it replicates. Here they are metadata only: every public member reaches Lua.
using System;

namespace AgentAttributeInCSharp
{
    public enum LUAACCESSTYPE
    {
        PUBLIC, ALLOW = PUBLIC, CAN = PUBLIC, LUA = PUBLIC, SUPPORT_IN_LUA = PUBLIC, ALL_FUNCS = PUBLIC, SIMULATION = PUBLIC,
        GET, WHOLELUAREADABLE = GET,
        READWRITE, READANDWRITE = READWRITE, Write = READWRITE, 读写 = READWRITE,
        ONLYFORHOST,
    }

    public enum FUNCNETPRO
    {
        NONE, NULL = NONE, INVALID = NONE, CAN = NONE,
        LOCAL, EXECONLOCAL = LOCAL, SINGLE = LOCAL, 单机 = LOCAL,
        CLIENTMASTER,
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class AgentAttriInFunction : Attribute
    {
        public LUAACCESSTYPE LuaAccess { get; set; }
        public FUNCNETPRO FuncNetPro { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AgentAttriInProperty : Attribute
    {
        public bool isreplicate { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method)]
    public class KVCAttribute : Attribute
    {
        public enum KVCType { Int }

        public KVCAttribute(string key, KVCType type) { }
    }
}
