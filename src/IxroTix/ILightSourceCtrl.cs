using VLabGeneralAbility;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 光源控制组件
    /// </summary>
    public interface ILightSourceCtrlAction : ISRBindEntity
    {
        //初始化
        int CreateLightSource(string path);
        //开关
        void SetLightOn(int id, bool isLightOn);
        //设置检测点
        void SetMuitPointsCheck(int id, Vector3[] pos);
        //设置光源强度
        void SetLightIntensity(int id, float lightIntensity);
        //设置光源类型
        void SetLightType(int id, int lightType);
        //设置光源作用范围
        void SetRange(int id, float range);
        //设置聚光灯的聚光角度
        void SetSpotAngle(int id, float angle);
    }
}
