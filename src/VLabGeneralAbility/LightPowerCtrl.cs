/*
 * Estimates illuminance at a point by summing each light's contribution and scaling it by the
 * share of unobstructed sight lines. Init takes a snapshot of every light in the scene, so lights
 * created later are ignored until Init runs again. Light-side sample points come from
 * LightSourceCtrl and meter-side points from SetMuitPointsCheck.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 光照度计：某点的照度 = 各开着的灯的照度之和（点光源、聚光灯 K·I/d²，在范围和锥角内；平行光 K·I），
    /// 每份乘以未被遮挡的连线（Physics.Linecast，光源检测点 × 测量检测点）所占的比例
    /// </summary>
    public class LightPowerCtrl : MonoBehaviour
    {
        const float LuxPerIntensity = 1000f;   // 强度 1 的灯在 1 米处的照度（lx）
        const float DirectionalDistance = 100f; // 平行光遮挡检测的起点距离

        Light[] lights = new Light[0];
        Vector3[] checkPoints = new Vector3[0];

        public void Init()
        {
            lights = FindObjectsOfType<Light>();
        }

        /// <param name="pos">测量检测点（照度计本地的偏移）</param>
        public void SetMuitPointsCheck(Vector3[] pos)
        {
            checkPoints = pos;
        }

        public float GetLightsLux(Vector3 p)
        {
            float lux = 0;
            foreach (var l in lights) lux += Lux(l, p);
            return lux;
        }

        public float GetLightsLuxByName(Vector3 p, string lightName)
        {
            float lux = 0;
            foreach (var l in lights)
                if (l != null && l.gameObject.name == lightName) lux += Lux(l, p);
            return lux;
        }

        float Lux(Light l, Vector3 p)
        {
            if (l == null || !l.enabled || !l.gameObject.activeInHierarchy) return 0;
            Vector3 from = l.transform.position;
            float e;
            if (l.type == LightType.Directional)
            {
                e = l.intensity * LuxPerIntensity;
                // A directional light has no position, so the occlusion line starts 100 m back
                // along its direction.
                from = p - l.transform.forward * DirectionalDistance;
            }
            else
            {
                Vector3 d = p - from;
                // Point and spot lights add nothing beyond their range, and spot lights add
                // nothing outside half the cone angle from forward.
                if (d.magnitude > l.range) return 0;
                if (l.type == LightType.Spot && Vector3.Angle(l.transform.forward, d) > l.spotAngle / 2) return 0;
                // Example: intensity 2 at a distance of 2 m gives 2 * 1000 / 4 = 500 lx.
                e = l.intensity * LuxPerIntensity / d.sqrMagnitude;
            }
            return e * Unblocked(l, from, p);
        }

        // 未被遮挡的连线比例
        float Unblocked(Light l, Vector3 from, Vector3 p)
        {
            LightSourceCtrl source = l.GetComponent<LightSourceCtrl>();
            Vector3[] sources = source != null && source.CheckPoints.Length > 0 ? source.CheckPoints : new[] { Vector3.zero };
            Vector3[] targets = checkPoints.Length > 0 ? checkPoints : new[] { Vector3.zero };
            int open = 0;
            foreach (var s in sources)
            {
                // Light sample points are scaled by the light's world scale and rotated by its
                // rotation. The meter points below are rotated but not scaled.
                Vector3 a = from + l.transform.rotation * Vector3.Scale(l.transform.lossyScale, s);
                foreach (var t in targets)
                {
                    RaycastHit hit;
                    // A hit on the meter itself or on one of its children still counts as an open
                    // line.
                    if (!Physics.Linecast(a, p + transform.rotation * t, out hit) || hit.transform.IsChildOf(transform)) open++;
                }
            }
            // Example: four light points and one meter point with three clear lines give 0.75.
            return (float)open / (sources.Length * targets.Length);
        }
    }
}
