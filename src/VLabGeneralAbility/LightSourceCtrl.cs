/*
 * Wraps the Light on this object, adding one if it is missing, and stores the sample points that
 * LightPowerCtrl reads to judge shading of area lights. Init must run before the setters.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 光源：自身的 Light（类型、强度、范围、聚光角、开关），以及面光源的检测点（本地坐标，供光照度计算遮挡）
    /// </summary>
    public class LightSourceCtrl : MonoBehaviour
    {
        Light lamp;

        /// <summary>面光源上的采样点（本地坐标）；空则只用光源中心</summary>
        public Vector3[] CheckPoints { get; private set; } = new Vector3[0];

        public void Init()
        {
            lamp = GetComponent<Light>();
            if (lamp == null) lamp = gameObject.AddComponent<Light>();
        }

        public void SetLightOn(bool isLightOn)
        {
            lamp.enabled = isLightOn;
        }

        public void SetRange(float range)
        {
            lamp.range = range;
        }

        public void SetSpotAngle(float angle)
        {
            lamp.spotAngle = angle;
        }

        public void SetLightIntensity(float lightIntensity)
        {
            lamp.intensity = lightIntensity;
        }

        /// <param name="lightType">Unity 的顺序：0 聚光灯 1 平行光 2 点光源</param>
        public void SetLightType(int lightType)
        {
            // The integer is cast straight to LightType, so it follows Unity's enum order rather
            // than LightCtrl's mapping.
            lamp.type = (LightType)lightType;
        }

        public void SetMuitPointsCheck(Vector3[] pos)
        {
            // The array is stored by reference. An empty array makes LightPowerCtrl use only the
            // light centre.
            CheckPoints = pos;
        }
    }
}
