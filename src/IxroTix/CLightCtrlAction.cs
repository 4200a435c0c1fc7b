/*
 * Forwards light settings for the host GameObject to one CLightCtrl, which the work property
 * creates on first use. Every method goes through that property, so all calls on an action object
 * share a single instance.
 */
using ASETool;
using UnityEngine;
using Autofac;
namespace IxroTix
{
[Autofac.RegisterAttribute(Singleton = false)]
class CLightCtrlAction : CommonAbilityBase, ILightCtrlAction, ISRBindEntity
{

    /// <summary>
    /// Built from this.GO as it is at first access. A GameObject assigned later is not picked up,
    /// because _work is never reset.
    /// </summary>
    CLightCtrl work
    {
        get
        {
            if (_work == null)
            {
                _work = new CLightCtrl(this.GO);
            }
            return _work;
        }
    }
    CLightCtrl _work = null;

    public void Init(string childPath, int _type, Color _color, bool status, float _power, float _angle, float _range)
    {
        work.Init(childPath, _type, _color, status, _power, _angle, _range);
    }

    public void SetLightType(int type)
    {
        work.SetLightType(type);
    }

    public void SetLightColor(UnityEngine.Color input)
    {
        work.SetLightColor(input);
    }

    public void SetLightEnable(bool value)
    {
        work.SetLightEnable(value);
    }

    public void SetLightRange(float value)
    {
        work.SetLightRange(value);
    }

    public void SetLightPower(float value)
    {
        work.SetLightPower(value);
    }

    public void SetLightAngle(float value)
    {
        work.SetLightAngle(value);
    }
}
}
