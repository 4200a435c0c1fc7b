using ASETool;
using UnityEngine;
namespace IxroTix
{
public interface IShiBoQiCtrlAction : ISRBindEntity
    {
        void InitPath(string screen,string focus);
        /// <summary>
        /// 亮度
        /// </summary>
        /// <param name="value"></param>
        void SetBrigthness(float value);
        /// <summary>
        /// 电源键点击开关
        /// </summary>
        /// <param name="value"></param>
        void PowerClickSwitch(bool value);
        /// <summary>
        /// X轴旋转
        /// </summary>
        /// <param name="value"></param>
        void SetXShift(float value);
        /// <summary>
        /// Y轴旋转
        /// </summary>
        /// <param name="value"></param>
        void SetYShift(float value);
        /// <summary>
        /// X轴增益
        /// </summary>
        /// <param name="value"></param>
        void SetToXGain(float value);
        /// <summary>
        /// Y轴增益
        /// </summary>
        /// <param name="value"></param>
        void SetToYGain(float value);
        float SetSaoMiaoWeiTiaoRotate(float value);
        void SetReduction(int value);
        float SetSaoMiaoFanWeiRotate(int value);
        void SetLinkStatus(int equip,bool xport,bool yport, bool onoff);
        void SetOscilloscopeComponent(string compId);
        void SetFocus(float value);
        void SetFuZhuFocus(float value);

    }
}
