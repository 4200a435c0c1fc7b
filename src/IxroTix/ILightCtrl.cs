/*
 * Controls a light entity: Init supplies child path, type, color, on state, power, angle and range
 * in one call, while each setter changes one of them.
 */
using VLabGeneralAbility;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 可控光光源组件
    /// </summary>
    public interface ILightCtrlAction : ISRBindEntity
    {
        void Init(string childPath,int _type,Color _color,bool status,float _power,float _angle,float _range);
        //切换光源类型 点光、聚光
        void SetLightType(int type);
        //变换光源颜色
        void SetLightColor(Color input);
        //打开关闭光组件
        void SetLightEnable(bool value);
        void SetLightRange(float value);
        void SetLightPower(float value);
        void SetLightAngle(float value);
    }
}
