/*
 * Exposes particle system control to the agent system by forwarding each call to a cached
 * IxroTix.IParticleSystemControllerAction. CreateParticleSystem returns the action's int result,
 * and the other methods besides Bind take an int particleID. State queries, playback control and
 * start settings all pass their arguments through with no checks here.
 */
using AgentAttributeInCSharp;
using ASETool;
using NLua;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabParticleSystemController : AgentSystem.AgentComponentBase
    {
        IxroTix.IParticleSystemControllerAction _action = null;
        /// <summary>
        /// GetAction is called on first access and its result is kept once non-null; a null result
        /// is retried on the next access.
        /// </summary>
        IxroTix.IParticleSystemControllerAction action
        {
            get
            {
                if (_action == null)
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IParticleSystemControllerAction>(this);
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public int CreateParticleSystem(string particlePath)
        {
            return action.CreateParticleSystem(particlePath);
        }

        /// <summary>
        /// The three state queries return the action's answers directly; nothing here makes them
        /// mutually exclusive.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool GetIsPaused(int particleID)
        {
            return action.GetIsPaused(particleID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool GetIsPlaying(int particleID)
        {
            return action.GetIsPlaying(particleID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool GetIsStopped(int particleID)
        {
            return action.GetIsStopped(particleID);
        }

        /// <summary>
        /// Pause, Play and Stop only forward the id. No order among them is checked here.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void Pause(int particleID)
        {
            action.Pause(particleID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void Play(int particleID)
        {
            action.Play(particleID);
        }
        
        /// <summary>
        /// Each setter below changes one property, with the value passed through as given.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetLoop(int particleID, bool isLoop)
        {
            action.SetLoop(particleID, isLoop);
        }
        
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetParticleActive(int particleID, bool isActive)
        {
            action.SetParticleActive(particleID, isActive);
        }
        
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetPlayOnAwake(int particleID, bool isPlayOnAwake)
        {
            action.SetPlayOnAwake(particleID, isPlayOnAwake);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetStartColor(int particleID, Color color)
        {
            action.SetStartColor(particleID, color);
        }
        
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetStartSize(int particleID, float size)
        {
            action.SetStartSize(particleID, size);
        }
        
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void Stop(int particleID)
        {
            action.Stop(particleID);
        }

        /// <summary>
        /// SetUseVirtualtime and SetStartLiftTime follow the same pattern, taking a bool and a
        /// float respectively.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetUseVirtualtime(int particleID, bool value)
        {
            action.SetUseVirtualtime(particleID, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetStartLiftTime(int particleID, float value)
        {
            action.SetStartLiftTime(particleID, value);
        }
    }
}
