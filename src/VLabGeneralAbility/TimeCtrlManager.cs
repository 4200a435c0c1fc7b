/*
 * Runs frame-counted callbacks. AddTimer returns a new positive id. Update decrements every timer
 * present at the start of the frame and fires it once its count reaches zero or below. A fired
 * timer is then reloaded with its interval, or removed when the interval is 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 帧定时器：添加后第 start 帧回调一次，之后每 interval 帧回调一次（interval 为 0 只回调一次），直到移除
    /// </summary>
    public class TimeCtrlManager : MonoBehaviour
    {
        private class Timer
        {
            public int left;
            public int interval;
            public Action<int> callback;
        }

        private readonly Dictionary<int, Timer> _timers = new Dictionary<int, Timer>();
        private int _nextID;

        public int AddTimer(int start, int interval, Action<int> callback)
        {
            int id = ++_nextID;
            _timers.Add(id, new Timer { left = start, interval = interval, callback = callback });
            return id;
        }

        public void RemoveTimer(int id)
        {
            _timers.Remove(id);
        }

        void Update()
        {
            // Iterating a copy of the keys lets callbacks add or remove timers. The TryGetValue
            // check skips timers removed earlier in this same pass.
            foreach (int id in new List<int>(_timers.Keys))
            {
                Timer timer;
                // Example: start 3 fires on the third Update; start 0 or 1 fires on the first.
                if (!_timers.TryGetValue(id, out timer) || --timer.left > 0)
                    continue;
                if (timer.interval == 0)
                    _timers.Remove(id);
                else
                    timer.left = timer.interval;
                timer.callback(id);
            }
        }
    }
}
