/*
 * Exposes an audio listener entity that is created and then sampled for sound strength per
 * channel.
 */
using ASETool;
using UnityEngine;
using IxroTix;

namespace IxroTix
{
   public interface IAudioListenerCtrlAction:ISRBindEntity
    {
        void Create();

        float GetAverageSoundStrength(uint numSamples, int channel);
        float GetMaxSoundStrength(uint numSamples, int channel);
    }
}
