/*
 * Declares audio sources registered under a string id and a path. The sources are then loaded,
 * played, tuned, muted and queried through that id, and every member takes the id as its first
 * argument.
 */
using ASETool;

namespace IxroTix
{
    public interface IEleSoundCtrlAction : ISRBindEntity
    {
        //现阶段用于绑定环境声源和调节环境声音
        void AddAudioSource(string ASId, string path);
        void RemoveAudioSource(string ASId);
        void SetAudioPitch(string ASId, float value);
        float GetAudioPitch(string ASId);
        void SetAudioPlayStatus(string ASId, int value);
        void LoadAudioClip(string ASId, string path, string elename);
        bool AudioIsPlaying(string ASId);
        void SetAudioMute(string ASId, bool value);
        /// <summary>
        /// rolloffMode is an int, not Unity's AudioRolloffMode enum, so callers pass its numeric
        /// value, along with loop, play-on-awake, spatial blend, distance range and priority.
        /// </summary>
        void AudioDefaultSetting(string ASId, bool isloop, bool playAwake, int rolloffMode, float spatialBlend, float minDis, float maxDis, int priority);
        void SetAudioVolume(string ASId, float value);
        float GetTimeSamples(string ASId);

        float GetAudioLength(string ASId);

        int GetAudioFrequency(string ASId);
    }
}
