/*
 * Defines a shared run state and speed rate for the simulation, with change listeners and
 * per-frame callbacks that receive a rate-scaled time step.
 */
using UnityEngine.Events;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 全局仿真运行状态与速率
    /// </summary>
    public interface IRunningStateControl
    {
        RunningState RunState { get; set; }
        int SpeedRate { get; set; }
        void AddListenerOnChangeRunState(UnityAction<int> listener);
        void RemoveListenerOnChangeRunState(UnityAction<int> listener);
        void AddListenerOnChangeSpeedRate(UnityAction<int> listener);
        void RemoveListenerOnChangeSpeedRate(UnityAction<int> listener);
        void RegisterUpdateFunc(TimeRunningDelegate func);
        void RemoveUpdateFunc(TimeRunningDelegate func);
    }
}
