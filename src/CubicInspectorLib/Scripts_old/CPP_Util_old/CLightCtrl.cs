using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CLightCtrl
    {
        LightCtrl _obj;
        public CLightCtrl(GameObject rootObject)
        {
            _obj = rootObject.AddComponent<LightCtrl>();
        }
        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        /// <summary>
        /// 初始化灯光
        /// </summary>
        /// <param name="childPath"></param>
        /// <param name="_type">灯光类型 0 光束 1 聚光灯 2 点光源</param>
        /// <param name="_color"></param>
        /// <param name="status"></param>
        /// <param name="_power"></param>
        /// <param name="_angle"></param>
        /// <param name="_range"></param>
        public void Init(string childPath, int _type, Color _color, bool status, float _power, float _angle, float _range)
        {
            _obj.Init(childPath, _type, _color, status, _power, _angle, _range);
        }

        /// <summary>
        /// 设置灯光类型
        /// </summary>
        /// <param name="type"></param>
        public void SetLightType(int type)
        {
            _obj.SetLightType(type);
        }

        /// <summary>
        /// 设置灯光颜色
        /// </summary>
        /// <param name="input"></param>
        public void SetLightColor(Color input)
        {
            _obj.SetLightColor(input);
        }

        /// <summary>
        /// 设置灯光开关
        /// </summary>
        /// <param name="value"></param>
        public void SetLightEnable(bool value)
        {
            _obj.SetLightEnable(value);
        }

        /// <summary>
        /// 设置灯光距离
        /// </summary>
        /// <param name="value"></param>
        public void SetLightRange(float value)
        {
            _obj.SetLightRange(value);
        }
        /// <summary>
        /// 设置灯光强度
        /// </summary>
        /// <param name="value"></param>
        public void SetLightPower(float value)
        {
            _obj.SetLightPower(value);
        }
        /// <summary>
        /// 设置灯光角度
        /// </summary>
        /// <param name="value"></param>
        public void SetLightAngle(float value)
        {
            _obj.SetLightAngle(value);
        }
    }
}
