/*
 * Declares animation instances created from a path and driven by the returned int id. Their clips
 * are played, stopped, paused or resumed by name, can be cut into new named clips by frame range,
 * and can carry timed Action events.
 */
using ASETool;
using System;
using UnityEngine;

namespace IxroTix
{
    public interface IAnimationCtrlAction : ISRBindEntity
    {
        int CreateAnimation(string Path);
        void Play(int animId,string clip);
        void Stop(int animId,string clip);
        void Pause(int animId,string clip);
        /// <summary>
        /// speed defaults to 1 when omitted.
        /// </summary>
        void Resume(int animId, string clip, float speed=1f);
        void Stop(int animId);
        void AddCilp(int animId, string clipName, string newClipName, int firstFrame, int lastFrame);
        void AddEvent(int animId, string clipName, Action action, float time);
        void SetUseVirtualtime(int animId, bool value);

    }
}
