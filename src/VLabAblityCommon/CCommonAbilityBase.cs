/*
 * Base for the ability classes, adding to SRBaseBindEntity an AgentManager taken from the
 * AgentSystem singleton on first read and cached afterwards.
 */
namespace IxroTix
{
    using ASETool;
    using UnityEngine;
    using AgentSystem;

    internal class CommonAbilityBase:SRBaseBindEntity
    {
		private AgentManager m_EntityMgr;
		public AgentManager EntityMgr {
			get{
				if (m_EntityMgr == null) {
					m_EntityMgr = global::AgentSystem.AgentSystem.singleton.manager;
				}
				return m_EntityMgr;
			}
		}
    }
}
