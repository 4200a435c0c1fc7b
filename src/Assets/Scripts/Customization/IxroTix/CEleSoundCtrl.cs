/*
 * Adds an EleSoundCtrl component to a GameObject and forwards a set of audio calls to it: adding
 * and removing sources, loading clips, play status, pitch, volume, mute and default settings, plus
 * reading back position, length and frequency. Every call except GetID is keyed by the same ASId
 * string, so a source added under one key must be addressed by that key afterwards.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CEleSoundCtrl
    {
        EleSoundCtrl _obj;
        public CEleSoundCtrl(GameObject rootObject)
        {
            // A new component is added on each construction; GetID returns that component's
            // instance ID.
            _obj = rootObject.AddComponent<EleSoundCtrl>();
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        public void AddAudioSource(string ASId, string path)
        {
            _obj.AddAudioSource(ASId, path);
        }

        public void RemoveAudioSource(string ASId)
        {
            _obj.RemoveAudioSource(ASId);
        }

        public void SetAudioPitch(string ASId, float value)
        {
            _obj.SetAudioPitch(ASId, value);
        }

        public float GetAudioPitch(string ASId)
        {
            return _obj.GetAudioPitch(ASId);
        }

        /// <summary>
        /// The int play status is passed through unchanged, and its meaning is decided by the
        /// component.
        /// </summary>
        public void SetAudioPlayStatus(string ASId, int value)
        {
            _obj.SetAudioPlayStatus(ASId, value);
        }

        public void LoadAudioClip(string ASId, string path, string elename)
        {
            _obj.LoadAudioClip(ASId, path, elename);
        }

        public bool AudioIsPlaying(string ASId)
        {
            return _obj.AudioIsPlaying(ASId);
        }

        public void SetAudioMute(string ASId, bool value)
        {
            _obj.SetAudioMute(ASId, value);
        }

        /// <summary>
        /// rolloffMode and priority arrive as plain ints and are forwarded as is, with no
        /// conversion or range check here.
        /// </summary>
        public void AudioDefaultSetting(string ASId, bool isloop, bool playAwake,
           int rolloffMode, float spatialBlend,
           float minDis, float maxDis, int priority)
        {
            _obj.AudioDefaultSetting(ASId, isloop, playAwake, rolloffMode, spatialBlend, minDis, maxDis, priority);
        }

        public void SetAudioVolume(string ASId, float value)
        {
            _obj.SetAudioVolume(ASId, value);
        }

        public float GetTimeSamples(string ASId)
        {
            return _obj.GetTimeSamples(ASId);
        }

        public float GetAudioLength(string ASId)
        {
            return _obj.GetAudioLength(ASId);
        }

        public int GetAudioFrequency(string ASId)
        {
            return _obj.GetAudioFrequency(ASId);
        }
    }
}
