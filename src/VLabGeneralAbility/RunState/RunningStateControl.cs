/*
 * Implements the run state and speed rate. The constructor creates a scene object whose Driver
 * forwards every frame's deltaTime to Tick. Only in Run does Tick call each registered function
 * with deltaTime times the speed rate. Setting the state or the rate to a new value notifies its
 * listeners with the int value, while setting the same value notifies no one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 全局仿真运行状态与速率：状态或速率改变时通知监听者；运行（Run）时每帧以 deltaTime * 速率 调用更新函数
    /// </summary>
    [Autofac.Register(Singleton = true)]
    internal class RunningStateControl : IRunningStateControl
    {
        // 隐藏的场景物体，由帧循环驱动每帧更新
        private class Driver : MonoBehaviour
        {
            public RunningStateControl control;

            void Update()
            {
                control.Tick(Time.deltaTime);
            }
        }

        private readonly List<UnityAction<int>> _runStateListeners = new List<UnityAction<int>>();
        private readonly List<UnityAction<int>> _speedRateListeners = new List<UnityAction<int>>();
        private readonly List<TimeRunningDelegate> _updateFuncs = new List<TimeRunningDelegate>();
        private RunningState _runState = RunningState.Stop;
        private int _speedRate = 1;

        public RunningStateControl()
        {
            // The Driver keeps a back reference, so frame updates start as soon as this instance
            // exists.
            new GameObject("RunningStateControl").AddComponent<Driver>().control = this;
        }

        public RunningState RunState
        {
            get { return _runState; }
            set
            {
                if (_runState == value)
                    return;
                _runState = value;
                // Listeners get the enum's int value: 0 Stop, 1 Run, 2 Pause.
                Notify(_runStateListeners, (int)value);
            }
        }

        public int SpeedRate
        {
            get { return _speedRate; }
            set
            {
                if (_speedRate == value)
                    return;
                _speedRate = value;
                Notify(_speedRateListeners, value);
            }
        }

        /// <summary>
        /// Adding the same listener twice makes it run twice; Remove drops only one copy.
        /// </summary>
        public void AddListenerOnChangeRunState(UnityAction<int> listener) { _runStateListeners.Add(listener); }
        public void RemoveListenerOnChangeRunState(UnityAction<int> listener) { _runStateListeners.Remove(listener); }
        public void AddListenerOnChangeSpeedRate(UnityAction<int> listener) { _speedRateListeners.Add(listener); }
        public void RemoveListenerOnChangeSpeedRate(UnityAction<int> listener) { _speedRateListeners.Remove(listener); }
        public void RegisterUpdateFunc(TimeRunningDelegate func) { _updateFuncs.Add(func); }
        public void RemoveUpdateFunc(TimeRunningDelegate func) { _updateFuncs.Remove(func); }

        private void Tick(float deltaTime)
        {
            // Stop and Pause both freeze the registered functions; they just are not called.
            if (_runState != RunningState.Run)
                return;
            // The list is copied, so a function may unregister itself during its call. Example:
            // rate 2 with a 0.02 s frame passes 0.04; rate 0 still calls each function, with 0.
            foreach (TimeRunningDelegate func in _updateFuncs.ToArray())
                func(deltaTime * _speedRate);
        }

        private static void Notify(List<UnityAction<int>> listeners, int value)
        {
            // The list is copied for the same reason, so listeners can remove themselves while
            // being notified.
            foreach (UnityAction<int> listener in listeners.ToArray())
                listener(value);
        }
    }
}
