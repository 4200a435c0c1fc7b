/*
 * Hides all renderers under this object after a delay, shows them again on demand, and tells a
 * callback the new state. Break starts a timer that Update advances with scaled time. Recovery
 * cancels any pending break and restores the renderers at once.
 */
using System;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 物体破损：Break 后延时 delayTime 秒破碎（隐藏渲染器），Recovery 立即恢复
    /// </summary>
    public class BreakDownAbility : MonoBehaviour
    {
        private Action<BreakDownState> _onStateChanged;
        private float _delayTime;
        private BreakDownState _state = BreakDownState.Normal;
        private bool _pending;
        private bool _callCallback;
        private float _timer;

        public void InitParams(Action<BreakDownState> onStateChanged, float delayTime)
        {
            _onStateChanged = onStateChanged;
            _delayTime = delayTime;
        }

        public void Break(bool callCallback)
        {
            // Repeat calls while broken or waiting are ignored, so the first call's timer and
            // callback choice stand.
            if (_state == BreakDownState.Broken || _pending)
                return;
            _pending = true;
            _callCallback = callCallback;
            _timer = 0;
        }

        public void Recovery(bool callCallback)
        {
            _pending = false;
            SetState(BreakDownState.Normal, callCallback);
        }

        private void Update()
        {
            if (!_pending)
                return;
            // This uses scaled time, so with Time.timeScale 0 the break never comes, and a delay
            // of 0 breaks on the next Update.
            _timer += Time.deltaTime;
            if (_timer >= _delayTime)
            {
                _pending = false;
                SetState(BreakDownState.Broken, _callCallback);
            }
        }

        private void SetState(BreakDownState state, bool callCallback)
        {
            _state = state;
            // Inactive children are included, so objects turned on later stay hidden.
            foreach (var r in GetComponentsInChildren<Renderer>(true))
                r.enabled = state == BreakDownState.Normal;
            if (callCallback)
                _onStateChanged?.Invoke(state);
        }
    }
}
