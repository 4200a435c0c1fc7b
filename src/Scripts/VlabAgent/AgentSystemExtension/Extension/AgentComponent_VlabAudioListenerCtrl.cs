/*
 * Forwards audio-listener calls from the agent system to an IAudioListenerCtrlAction, which is
 * fetched through GetAction on first use and cached in _action. Calls pass through with no
 * argument checks or exception handling. The sound-strength getters return whatever float the
 * action computes for the given sample count and channel.
 */
using AgentAttributeInCSharp;
using IxroTix;
using AgentSystem;
using UnityEngine;
using ASETool;

namespace AgentSystemExtension
{
    class AgentComponent_VLabAudioListenerCtrl : AgentComponentBase
    {
        private IAudioListenerCtrlAction action
        {
            get
            {
                if (_action == null)
                {
                    // The result is cached after the first non-null value, so GetAction runs again
                    // only while it keeps returning null.
                    _action = this.GetAction<IAudioListenerCtrlAction>();
                }
                return _action;
            }
        }
        private IAudioListenerCtrlAction _action = null;
        [AgentAttriInFunction]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }
        /// <summary>
        /// 创建AudioListen对象
        /// </summary>
        [AgentAttriInFunction]
        public void Create()
        {
            action.Create();
        }

        [AgentAttriInFunction]
        public float GetAverageSoundStrength(uint numSamples, int channel)
        {
            return action.GetAverageSoundStrength(numSamples ,channel);
        }

        [AgentAttriInFunction]
        public float GetMaxSoundStrength(uint numSamples,int channel)
        {
           return action.GetMaxSoundStrength(numSamples,channel);
        }
    }
}
