/*
 * Declares an ISRBindEntity contract with read-write int RunState and SpeedRate properties. Change
 * listeners and TimeRunningDelegate update functions are added under an int listenerId. Each
 * Remove method takes only that listenerId, so removal must use the id that was given when adding.
 */
using ASETool;
using UnityEngine.Events;
using VLabGeneralAbility;

namespace IxroTix
{
    public interface IRunningStateCtrlAction:ISRBindEntity
    {
        int RunState { set; get; }

        int SpeedRate { set; get; }

        void AddListenerOnChangeRunState(int listenerId, UnityAction<int> listener);

        void RemoveListenerOnChangeRunState(int listenerId);

        void AddListenerOnChangeSpeedRate(int listenerId, UnityAction<int> listener);

        void RemoveListenerOnChangeSpeedRate(int listenerId);
        
        void RegisterUpdateFunc(int listenerId, TimeRunningDelegate func);

        void RemoveUpdateFunc(int listenerId);
    }
}
