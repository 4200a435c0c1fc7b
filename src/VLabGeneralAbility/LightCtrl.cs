/*
 * Controls one Light on a child found by path, adding a Light there if none exists. Init applies
 * every setting at once, and after that each setter changes a single property.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 可控灯光：在子物体上取得（或加上）Light，设置类型、颜色、开关、强度、聚光角和照射距离
    /// </summary>
    public class LightCtrl : MonoBehaviour
    {
        Light lamp;

        /// <param name="type">0 光束（平行光） 1 聚光灯 2 点光源</param>
        public void Init(string childPath, int type, Color color, bool status, float power, float angle, float range)
        {
            // Every setter uses the light cached here, so Init must run before any of them.
            Transform t = FindUtility.FindChild(transform, childPath);
            lamp = t.GetComponent<Light>();
            if (lamp == null) lamp = t.gameObject.AddComponent<Light>();
            SetLightType(type);
            SetLightColor(color);
            SetLightEnable(status);
            SetLightPower(power);
            SetLightAngle(angle);
            SetLightRange(range);
        }

        public void SetLightType(int type)
        {
            // The mapping here is 0 directional, 1 spot, and any other value point.
            // LightSourceCtrl instead casts the number straight to Unity's LightType.
            lamp.type = type == 0 ? LightType.Directional : type == 1 ? LightType.Spot : LightType.Point;
        }

        public void SetLightColor(Color color)
        {
            lamp.color = color;
        }

        public void SetLightEnable(bool value)
        {
            lamp.enabled = value;
        }

        public void SetLightRange(float value)
        {
            lamp.range = value;
        }

        public void SetLightPower(float value)
        {
            lamp.intensity = value;
        }

        public void SetLightAngle(float value)
        {
            lamp.spotAngle = value;
        }
    }
}
