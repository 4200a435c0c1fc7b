/*
 * Wraps an Animator: it passes parameter reads and writes through, turns the Animator on or off,
 * picks scaled or unscaled updates, and calls actions when the current clip on layer 0 passes a
 * given second. Update records each watched clip's time before the Animator steps. LateUpdate
 * reads the time again after the step and fires events whose time lies in [from, to).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 动画状态机（Animator）控制：读写参数、启用/冻结、当前剪辑播放经过某时刻（秒）时回调。
    /// 虚拟时间 = 实验（缩放后的）时间；不用虚拟时间时按真实时间播放（updateMode）。
    /// </summary>
    public class AnimatorCtrl : MonoBehaviour
    {
        private class ClipEvent
        {
            public string clip;
            public float time;
            public Action action;
            public float from = float.NaN;   // 本帧开始时剪辑的时间，不在该剪辑为 NaN
        }

        private Animator _animator;
        private readonly List<ClipEvent> _events = new List<ClipEvent>();

        public void Init()
        {
            _animator = GetComponent<Animator>();
            if (_animator == null)
                Debug.LogError("AnimatorCtrl Init ERROR : 物体上没有 Animator = " + name);
        }

        /// <summary>
        /// Disabling the Animator freezes it in its current pose.
        /// </summary>
        public void SetActivate(bool isActivate) { _animator.enabled = isActivate; }
        public void SetBool(string name, bool b) { _animator.SetBool(name, b); }
        public void SetFloat(string name, float f) { _animator.SetFloat(name, f); }
        public void SetInt(string name, int i) { _animator.SetInteger(name, i); }
        public void SetTrigger(string name) { _animator.SetTrigger(name); }
        public bool GetBool(string name) { return _animator.GetBool(name); }
        public float GetFloat(string name) { return _animator.GetFloat(name); }
        public int GetInt(string name) { return _animator.GetInteger(name); }

        public void AddEvent(string clipName, Action action, float time)
        {
            _events.Add(new ClipEvent { clip = clipName, action = action, time = time });
        }

        public void SetUseVirtualtime(bool value)
        {
            // Normal follows scaled time; UnscaledTime keeps animating at real speed when
            // Time.timeScale changes.
            _animator.updateMode = value ? AnimatorUpdateMode.Normal : AnimatorUpdateMode.UnscaledTime;
        }

        /// <summary>当前剪辑为 clip 时它的播放时间（秒），否则 NaN</summary>
        private float ClipTime(string clip)
        {
            var clips = _animator.GetCurrentAnimatorClipInfo(0);
            // Only the first clip on layer 0 counts, so during a blend the other clip is ignored.
            if (clips.Length == 0 || clips[0].clip.name != clip)
                return float.NaN;
            var info = _animator.GetCurrentAnimatorStateInfo(0);
            // Example: a normalized time of 0.5 in a 2 s state gives 1 s.
            return info.normalizedTime * info.length;
        }

        void Update()
        {
            // This runs before the Animator steps this frame, so from is the clip time at the
            // start of the step.
            if (_animator != null)
                foreach (var e in _events)
                    e.from = ClipTime(e.clip);
        }

        void LateUpdate()
        {
            foreach (var e in _events.ToArray())
            {
                // A NaN makes the comparison below false, so no event fires if the clip was not
                // current at either end of the frame.
                float to = float.IsNaN(e.from) ? float.NaN : ClipTime(e.clip);
                // This is a half-open interval: from 0.9 and to 1.05 fire an event at 1.0 once.
                // The end is never included here, unlike in AnimationCtrl.
                if (e.time >= e.from && e.time < to)
                    e.action();
            }
        }
    }
}
