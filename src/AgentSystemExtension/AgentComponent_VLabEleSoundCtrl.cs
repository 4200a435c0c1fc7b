/*
 * Exposes sound control to Lua for audio sources keyed by a string ASId. Each public method
 * forwards its arguments unchanged to an IEleSoundCtrlAction, which is fetched from the agent on
 * first use and then cached. Getters return the action's value directly, so what happens for an
 * unknown ASId is decided by the action, not here. No arguments are checked in this class.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabEleSoundCtrl : AgentComponentBase
    {
        /// <summary>
        /// 行为
        /// </summary>
        private IEleSoundCtrlAction action
        {
            get
            {
                // The action is cached only once it is non-null. While GetAction returns null, it
                // is called again on every access, and any forwarded call throws a
                // NullReferenceException.
                if (_action == null)
                {
                    _action = this.GetAction<IEleSoundCtrlAction>();
                }

                return _action;
            }
        }

        /// <summary>
        /// 行为缓存
        /// </summary>
        IEleSoundCtrlAction _action = null;

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }
        /// <summary>
        /// The same ASId is what every other method here takes to address a source; path is passed
        /// through as given.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void AddAudioSource(string ASId, string path)
        {
            action.AddAudioSource(ASId, path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void RemoveAudioSource(string ASId)
        {
            action.RemoveAudioSource(ASId);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetAudioPitch(string ASId, float value)
        {
            action.SetAudioPitch(ASId, value);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public float GetAudioPitch(string ASId)
        {
            return action.GetAudioPitch(ASId);
        }

        /// <summary>
        /// The int status is forwarded as is; its meaning is defined by the action.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetAudioPlayStatus(string ASId, int value)
        {
            action.SetAudioPlayStatus(ASId,value);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void LoadAudioClip(string ASId, string path, string elename)
        {
            action.LoadAudioClip(ASId, path, elename);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool AudioIsPlaying(string ASId)
        {
            return action.AudioIsPlaying(ASId);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetAudioMute(string ASId, bool value)
        {
            action.SetAudioMute(ASId, value);
        }

        /// <summary>
        /// Trailing parameters have defaults (no loop, no play on awake, rolloff mode 1, spatial
        /// blend 0, distances 0 to 100, priority 128) that C# callers get by omitting them. All
        /// eight values are forwarded in this order.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void AudioDefaultSetting(string ASId, bool isloop = false, bool playAwake = false, int rolloffMode = 1, float spatialBlend = 0, float minDis = 0, float maxDis = 100, int priority = 128)
        {
            action.AudioDefaultSetting(ASId, isloop, playAwake, rolloffMode, spatialBlend, minDis, maxDis, priority);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetAudioVolume(string ASId,float value)
        {
            action.SetAudioVolume(ASId, value);
        }

        /// <summary>
        /// These three getters read position, length and frequency straight from the action with no
        /// conversion, so any unit relation between them is the action's.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public float GetTimeSamples(string ASId)
        {
            return action.GetTimeSamples(ASId);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public float GetAudioLength(string ASId)
        {
            return action.GetAudioLength(ASId);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public int GetAudioFrequency(string ASId)
        {
            return action.GetAudioFrequency(ASId);
        }


    }
}
