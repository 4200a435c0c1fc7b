/*
 * Wraps a legacy Animation component: it plays, stops, pauses and resumes clips by name, cuts
 * sub-clips, and calls actions when a clip's time passes a given second. Update records each
 * watched clip's time before the engine advances the animation. LateUpdate compares that with the
 * time afterwards, so an event fires in the frame whose step covers it. Without virtual time,
 * Update also shifts each playing state by the gap between unscaled and scaled frame time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 旧版动画（Animation）控制：播放/停止/暂停/继续剪辑，截取子剪辑，剪辑播放经过某时刻（秒）时回调。
    /// 虚拟时间 = 实验（缩放后的）时间；不用虚拟时间时按真实时间（Time.unscaledDeltaTime）播放。
    /// </summary>
    public class AnimationCtrl : MonoBehaviour
    {
        private class ClipEvent
        {
            public string clip;
            public float time;
            public Action action;
            public float from = float.NaN;   // 本帧开始时剪辑的时间，未播放为 NaN
        }

        private Animation _anim;
        private bool _useVirtualTime = true;
        private readonly List<ClipEvent> _events = new List<ClipEvent>();

        public void Init()
        {
            _anim = GetComponent<Animation>();
            if (_anim == null)
                Debug.LogError("AnimationCtrl Init ERROR : 物体上没有 Animation = " + name);
        }

        public void AddCilp(string clipName, string newClipName, int firstFrame, int lastFrame)
        {
            // Copies frames firstFrame to lastFrame of clipName into a new clip named newClipName
            // on the same component.
            _anim.AddClip(_anim.GetClip(clipName), newClipName, firstFrame, lastFrame);
        }

        public void AddEvent(string clipName, Action action, float time)
        {
            // Events are never removed, so an event fires again each time its clip passes that
            // time.
            _events.Add(new ClipEvent { clip = clipName, action = action, time = time });
        }

        public void Play(string clip)
        {
            // Stopping first rewinds the clip, so Play always starts from the beginning; the speed
            // reset undoes an earlier Pause.
            _anim.Stop(clip);
            if (_anim.Play(clip))
                _anim[clip].speed = 1;
        }

        public void Stop()
        {
            _anim.Stop();
        }

        public void Stop(string clip)
        {
            _anim.Stop(clip);
        }

        public void Pause(string clip)
        {
            // Speed 0 freezes the state at its current time without stopping it.
            _anim[clip].speed = 0;
        }

        public void Resume(string clip, float speed)
        {
            _anim[clip].speed = speed;
        }

        public void SetUseVirtualtime(bool value)
        {
            _useVirtualTime = value;
        }

        void Update()
        {
            if (_anim == null)
                return;
            foreach (var e in _events)
                e.from = _anim.IsPlaying(e.clip) ? _anim[e.clip].time : float.NaN;
            if (_useVirtualTime)
                return;
            // 引擎本帧按实验时间推进，这里补上与真实时间之差
            foreach (AnimationState s in _anim)
                if (_anim.IsPlaying(s.name))
                    s.time += s.speed * (Time.unscaledDeltaTime - Time.deltaTime);
        }

        void LateUpdate()
        {
            // Iterating over a copy lets an action add new events without breaking the loop.
            foreach (var e in _events.ToArray())
            {
                if (float.IsNaN(e.from))
                    continue;
                bool ended = !_anim.IsPlaying(e.clip);
                float to = ended ? _anim[e.clip].length : _anim[e.clip].time;
                // The interval is [from, to). For example, from 0.9 and to 1.05 fire an event at
                // 1.0, and the next frame, which starts at 1.05, does not fire it again. If the
                // clip ended this frame, to is the clip's length and that end is included, so an
                // event at exactly the length still fires.
                if (e.time >= e.from && (e.time < to || ended && e.time <= to))
                    e.action();
            }
        }
    }
}
