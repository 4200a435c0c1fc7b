/*
 * Forwards audio calls to one CSoundCtrl created around GO on first use. PlayAudioOnce needs only
 * a clip id and a volume, while the other methods take an ASId naming an audio source inside the
 * controller; any order those source calls need is kept by CSoundCtrl, not here.
 */
namespace IxroTix
{
    using ASETool;
    using Autofac;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class CSoundCtrlAction : CommonAbilityBase, ISoundCtrlAction
    {
        private CSoundCtrl _work = null;

        /// <summary>
        /// Every method goes through this property, so all of them share one controller.
        /// </summary>
        private CSoundCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CSoundCtrl(GO);
                }
                return _work;
            }
        }

        public void PlayAudioOnce(string audioId, float volume)
        {
            work.PlayAudioOnce(audioId, volume);
        }

        public void CreateAudioSource(string ASId)
        {
            work.CreateAudioSource(ASId);
        }

        public void AudioSetting(string ASId, float volume, bool isloop)
        {
            work.AudioSetting(ASId, volume, isloop);
        }

        public void PlayAudio(string ASId, string audioId)
        {
            work.PlayAudio(ASId, audioId);
        }

        public void StopAudio(string ASId)
        {
            work.StopAudio(ASId);
        }

        public void RemoveAudioSource(string ASId)
        {
            work.RemoveAudioSource(ASId);
        }
    }
}
