/*
 * Lua-facing view of an IRunningStateControl resolved from the shared container: it exposes run
 * state and speed as ints and forwards listener and per-update function registration.
 */
using UnityEngine.Events;
using VLabGeneralAbility;

namespace IxroTix {
/*==========RunState==========*/
public class CRunningStateCtrl {
    private IRunningStateControl _control;

    public CRunningStateCtrl()
    {
        if (_control == null)
        {
            // Whether two wrappers share one control follows the Singleton setting of the
            // registered class.
            _control = Autofac.ResolutionExtensions.Resolve<IRunningStateControl>(Autofac.DependencyInjection.Container);
        }
    }
    public int RunState {
        get {
            // RunState crosses to Lua as the int value of RunningState and is cast back on set, so
            // scripts use the enum's numeric values.
            return (int)_control.RunState;
        }
        set {
            _control.RunState = (RunningState)value;
        }
    }
    public int RunSpeed
    {
        get
        {
            return _control.SpeedRate;
        }
        set
        {
            _control.SpeedRate = value;
        }
    }
    public void AddListenerOnChangeRunState(UnityAction<int> listener)
    {
        _control.AddListenerOnChangeRunState(listener);
    }
    public void RemoveListenerOnChangeRunState(UnityAction<int> listener)
    {
        _control.RemoveListenerOnChangeRunState(listener);
    }
    public void AddListenerOnChangeSpeedRate(UnityAction<int> listener)
    {
        _control.AddListenerOnChangeSpeedRate(listener);
    }
    public void RemoveListenerOnChangeSpeedRate(UnityAction<int> listener)
    {
        _control.RemoveListenerOnChangeSpeedRate(listener);
    }
    public void RegisterUpdateFunc(TimeRunningDelegate func)
    {
        _control.RegisterUpdateFunc(func);
    }
    public void RemoveUpdateFunc(TimeRunningDelegate func)
    {
        _control.RemoveUpdateFunc(func);
    }
}

}
