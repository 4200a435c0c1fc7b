/*
 * Declares an ISRBindEntity contract for particle systems. CreateParticleSystem takes a path and
 * returns an int, and every other member takes an int particleID. Those members set loop,
 * play-on-awake, start color, start size, active state, SetUseVirtualtime and SetStartLiftTime,
 * query paused, playing or stopped state, or pause, stop and play.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface IParticleSystemControllerAction :ISRBindEntity
    {
        int CreateParticleSystem(string particlePath);
        void SetLoop(int particleID,bool isLoop);
        void SetPlayOnAwake(int particleID,bool isPlayOnAwake);
        bool GetIsPaused(int particleID);
        bool GetIsPlaying(int particleID);
        bool GetIsStopped(int particleID);
        void SetStartColor(int particleID, Color color);
        void SetStartSize(int particleID, float size);

        void SetParticleActive(int particleID, bool isActive);
        
        void Pause(int particleID);
        void Stop(int particleID);
        void Play(int particleID);

        void SetUseVirtualtime(int particleID,bool value);

        void SetStartLiftTime(int particleID, float time);
    }
}
