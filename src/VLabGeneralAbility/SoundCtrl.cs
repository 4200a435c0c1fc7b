/*
 * Plays clips loaded by Resources path in two ways. One-shots play on an AudioSource added to this
 * object on first use. Named sources each live on their own child object. A named source must be
 * created with CreateAudioSource before AudioSetting, PlayAudio, StopAudio or RemoveAudioSource
 * can reach it. Unknown source ids and missing clips are logged as warnings, and the call then
 * does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 物体上的声音：音频按 id 从 Resources 加载。PlayAudioOnce 在本物体的默认音源上播一次；
    /// 具名音源各在一个同名子物体上（CreateAudioSource），可设音量、循环，播放、停止、移除
    /// </summary>
    public class SoundCtrl : MonoBehaviour
    {
        private AudioSource _once;
        private readonly Dictionary<string, AudioSource> _sources = new Dictionary<string, AudioSource>();

        public void PlayAudioOnce(string audioId, float volume)
        {
            AudioClip clip = Load(audioId);
            if (clip == null) return;
            // PlayOneShot lets repeated calls overlap on this single source instead of cutting
            // each other off.
            if (_once == null) _once = gameObject.AddComponent<AudioSource>();
            _once.PlayOneShot(clip, volume);
        }

        public void CreateAudioSource(string ASId)
        {
            // A repeated id keeps the existing source and its volume and loop settings.
            if (_sources.ContainsKey(ASId)) return;
            GameObject go = new GameObject(ASId);
            go.transform.SetParent(transform, false);
            _sources[ASId] = go.AddComponent<AudioSource>();
        }

        public void AudioSetting(string ASId, float volume, bool isloop)
        {
            AudioSource source = Get(ASId);
            if (source == null) return;
            source.volume = volume;
            source.loop = isloop;
        }

        public void PlayAudio(string ASId, string audioId)
        {
            AudioSource source = Get(ASId);
            AudioClip clip = Load(audioId);
            if (source == null || clip == null) return;
            source.clip = clip;
            source.Play();
        }

        public void StopAudio(string ASId)
        {
            Get(ASId)?.Stop();
        }

        public void RemoveAudioSource(string ASId)
        {
            AudioSource source = Get(ASId);
            if (source == null) return;
            source.Stop();
            // Destroying the child also destroys its AudioSource. The dictionary entry is dropped
            // so the same id can be created again.
            Destroy(source.gameObject);
            _sources.Remove(ASId);
        }

        private AudioSource Get(string ASId)
        {
            if (_sources.TryGetValue(ASId, out AudioSource source)) return source;
            Debug.LogWarning(string.Format("SoundCtrl : 没有音源 {0}", ASId));
            return null;
        }

        private static AudioClip Load(string audioId)
        {
            AudioClip clip = Resources.Load<AudioClip>(audioId);
            if (clip == null) Debug.LogWarning(string.Format("SoundCtrl : 找不到音频 {0}", audioId));
            return clip;
        }
    }
}
