/*
 * Bind looks the entity id up in the agent manager and keeps its GameObject in GO; it returns
 * false, with GO null, when no agent or object is found.
 */
using UnityEngine;

namespace ASETool
{
    /// <summary>
    /// 绑定实体的基类：Bind 后 GO 为该实体的 GameObject
    /// </summary>
    public class SRBaseBindEntity : ISRBindEntity
    {
        public GameObject GO { get; private set; }

        public virtual bool Bind(ulong entityID)
        {
            var agent = AgentSystem.AgentSystem.singleton.manager.GetAgentById(entityID);
            GO = agent == null ? null : agent.agentObj;
            return GO != null;
        }
    }
}
