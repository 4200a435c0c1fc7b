/*
 * Wraps an audio listener controller for this entity and exposes average and peak sound strength
 * queries over a sample count and channel.
 */
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CAudioListenerCtrlAction : CommonAbilityBase, IAudioListenerCtrlAction, ISRBindEntity
    {
        private CAudioListenerCtrl audio;

        /// <summary>
        /// Create must run before the queries. It does nothing if GO is null or a controller
        /// already exists.
        /// </summary>
        public void Create()
        {
            if (GO != null&&audio==null)
            {
                audio = new CAudioListenerCtrl(GO);
            }
        }

        public float GetAverageSoundStrength(uint numSamples, int channel)
        {
            if (audio != null)
            {
                return audio.GetAverageSoundStrength(numSamples, channel);
            }

            // Without a controller the result is 0, which cannot be told apart from silence.
            return 0;
        }

        public float GetMaxSoundStrength(uint numSamples, int channel)
        {
            if (audio != null)
            {
                return audio.GetMaxSoundStrength(numSamples, channel);
            }

            return 0;
        }
    }

}
