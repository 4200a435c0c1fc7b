/*
 * Forwards sound requests to an ISoundCtrlAction, fetched lazily through GetAction and cached in
 * _action. CreateAudioSource, AudioSetting, PlayAudio, StopAudio and RemoveAudioSource all take an
 * ASId string. PlayAudioOnce takes only an audio id and a volume. The class itself keeps no record
 * of which ASId values exist.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabSoundCtrl : AgentComponentBase
    {
        ISoundCtrlAction _action = null;

        ISoundCtrlAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ISoundCtrlAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// volume defaults to 1 when omitted and is passed on without clamping.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void PlayAudioOnce(string audioId, float volume = 1)
        {
            action.PlayAudioOnce(audioId, volume);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void CreateAudioSource(string ASId)
        {
            action.CreateAudioSource(ASId);
        }

        /// <summary>
        /// The defaults are volume 1 and isloop false. Both values go to the action unchanged.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void AudioSetting(string ASId, float volume = 1, bool isloop = false)
        {
            action.AudioSetting(ASId, volume, isloop);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void PlayAudio(string ASId, string audioId)
        {
            action.PlayAudio(ASId, audioId);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void StopAudio(string ASId)
        {
            action.StopAudio(ASId);
        }

        /// <summary>
        /// Only the ASId is passed on; nothing here checks that CreateAudioSource was called with
        /// it first.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void RemoveAudioSource(string ASId)
        {
            action.RemoveAudioSource(ASId);
        }
    }
}
