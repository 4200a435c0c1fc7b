/*
 * Declares an ISRBindEntity contract: audio sources are created, set up, played, stopped and
 * removed by a string ASId, while PlayAudioOnce takes no source id.
 */
using ASETool;
namespace IxroTix
{
    public interface ISoundCtrlAction : ISRBindEntity
    {
        void PlayAudioOnce(string audioId, float volume);
        void CreateAudioSource(string ASId);

        void AudioSetting(string ASId, float volume, bool isloop);

        void PlayAudio(string ASId, string audioId);

        void StopAudio(string ASId);

        void RemoveAudioSource(string ASId);
    }
}
