// Stand-in for the host engine's agent system: agents by id, each with its GameObject (agentObj) and
// its Lua table (insTable), and components added to an agent by class name.
using System;
using System.Collections.Generic;
using System.Linq;
using NLua;
using UnityEngine;

namespace AgentSystem
{
    public class AgentSystem
    {
        public static AgentSystem singleton = new AgentSystem();
        public AgentManager manager = new AgentManager();
    }

    public class AgentManager
    {
        readonly Dictionary<ulong, Agent> m_Agents = new Dictionary<ulong, Agent>();
        ulong m_NextID;

        public Agent CreateAgent(string name, LuaTable insTable)
        {
            var agent = new Agent { ownerID = (int)++m_NextID, agentObj = new GameObject(name), insTable = insTable };
            m_Agents[m_NextID] = agent;
            return agent;
        }

        public Agent GetAgentById(ulong id) => m_Agents.TryGetValue(id, out var agent) ? agent : null;
    }

    public static class AgentManagerExtension
    {
        public static Agent GetAgentById(this AgentManager manager, ulong id) => manager.GetAgentById(id);
    }

    public class Agent
    {
        public int ownerID;
        public GameObject agentObj;
        public LuaTable insTable;

        /// <summary>Adds the component of that class name (public or not) to this agent.</summary>
        public AgentComponentBase AddComponent(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => typeof(AgentComponentBase).IsAssignableFrom(t) && !t.IsAbstract && (t.Name == className || t.FullName == className))
                ?? throw new ArgumentException("no component class " + className);
            var component = (AgentComponentBase)Activator.CreateInstance(type, true);
            component.Owner = this;
            return component;
        }

        /// <summary>Creates the child objects along a "a/b" path under agentObj and returns the last one.</summary>
        public GameObject AddChild(string path)
        {
            Transform t = agentObj.transform;
            foreach (var part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(t, false);
                }
                t = next;
            }
            return t.gameObject;
        }
    }

    public class AgentComponentBase
    {
        public Agent Owner { get; internal set; }
    }
}
