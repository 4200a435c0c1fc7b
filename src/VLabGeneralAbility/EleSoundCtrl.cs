/*
 * Manages named AudioSource components added to this object or its children, keyed by ASId.
 * AddAudioSource must come first. Every other call looks the key up through Get, which logs an
 * error and returns null for unknown keys, so those calls do nothing and getters return 0 or
 * false. LoadAudioClip assigns a clip from Resources, and the play status codes map to Stop, Play
 * and Pause.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 环境声源：按 ASId 管理挂在本物体（或其子物体 path）上的 AudioSource。
    /// 播放状态 0 停止，1 播放，2 暂停；音频从资源目录 path 下名为 elename 的 AudioClip 读取。
    /// </summary>
    public class EleSoundCtrl : MonoBehaviour
    {
        private readonly Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

        public void AddAudioSource(string ASId, string path)
        {
            GameObject go = FindUtility.FindChildGameObject(transform, path);
            if (go == null)
            {
                Debug.LogError("EleSoundCtrl error : no object at " + path);
                return;
            }
            // A new AudioSource is added on every call, so one object can hold several sources
            // under different IDs; an existing ID has its table entry overwritten.
            sources[ASId] = go.AddComponent<AudioSource>();
        }

        public void RemoveAudioSource(string ASId)
        {
            AudioSource source = Get(ASId);
            if (source == null)
                return;
            // Destroys the component, then forgets the ID, so later calls log it as unknown.
            Destroy(source);
            sources.Remove(ASId);
        }

        public void SetAudioPitch(string ASId, float value)
        {
            AudioSource source = Get(ASId);
            if (source != null)
                source.pitch = value;
        }

        public float GetAudioPitch(string ASId)
        {
            AudioSource source = Get(ASId);
            return source == null ? 0 : source.pitch;
        }

        public void SetAudioPlayStatus(string ASId, int value)
        {
            AudioSource source = Get(ASId);
            if (source == null)
                return;
            // Values other than 0, 1 and 2 are ignored.
            if (value == 0)
                source.Stop();
            else if (value == 1)
                source.Play();
            else if (value == 2)
                source.Pause();
        }

        public void LoadAudioClip(string ASId, string path, string elename)
        {
            AudioSource source = Get(ASId);
            if (source == null)
                return;
            // An empty path loads elename from the root of a Resources folder; otherwise path and
            // name are joined with a slash, e.g. "Sounds" and "bell" give "Sounds/bell".
            source.clip = Resources.Load<AudioClip>(string.IsNullOrEmpty(path) ? elename : path + "/" + elename);
            // A missing clip leaves the source with a null clip and is only logged.
            if (source.clip == null)
                Debug.LogError("EleSoundCtrl error : no AudioClip " + path + "/" + elename);
        }

        public bool AudioIsPlaying(string ASId)
        {
            AudioSource source = Get(ASId);
            return source != null && source.isPlaying;
        }

        public void SetAudioMute(string ASId, bool value)
        {
            AudioSource source = Get(ASId);
            if (source != null)
                source.mute = value;
        }

        public void AudioDefaultSetting(string ASId, bool isloop, bool playAwake, int rolloffMode, float spatialBlend, float minDis, float maxDis, int priority)
        {
            AudioSource source = Get(ASId);
            if (source == null)
                return;
            source.loop = isloop;
            source.playOnAwake = playAwake;
            // The integer is cast directly, so it must match an AudioRolloffMode value.
            source.rolloffMode = (AudioRolloffMode)rolloffMode;
            source.spatialBlend = spatialBlend;
            source.minDistance = minDis;
            source.maxDistance = maxDis;
            source.priority = priority;
        }

        public void SetAudioVolume(string ASId, float value)
        {
            AudioSource source = Get(ASId);
            if (source != null)
                source.volume = value;
        }

        public float GetTimeSamples(string ASId)
        {
            AudioSource source = Get(ASId);
            // timeSamples counts clip samples, not seconds; dividing by GetAudioFrequency gives
            // seconds.
            return source == null ? 0 : source.timeSamples;
        }

        public float GetAudioLength(string ASId)
        {
            AudioSource source = Get(ASId);
            // Length in seconds, or 0 when there is no source or clip.
            return source == null || source.clip == null ? 0 : source.clip.length;
        }

        public int GetAudioFrequency(string ASId)
        {
            AudioSource source = Get(ASId);
            return source == null || source.clip == null ? 0 : source.clip.frequency;
        }

        private AudioSource Get(string ASId)
        {
            if (sources.TryGetValue(ASId, out AudioSource source))
                return source;
            Debug.LogError("EleSoundCtrl error : no AudioSource " + ASId);
            return null;
        }
    }
}
