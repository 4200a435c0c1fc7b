/*
 * Overrides ReLitObj.Pass so that a polarizer scales intensity by the angle between its axis and
 * the beam's polarization, then sets the beam's polarization to its own angle.
 */
using UnityEngine;

namespace VLabGeneralAbility.LitComp
{
    /// <summary>
    /// 偏振片：透过的光偏振在透振方向上，光强按马吕斯定律乘 cos²(θ − 入射偏振角)，自然光乘 0.5
    /// </summary>
    public class PolarizerObj : ReLitObj
    {
        float angle;

        public bool SetAngle(float deg)
        {
            angle = deg;
            return true;
        }

        internal override float Pass(ref float polarization)
        {
            if (objType != ObjType.Polarizer) return 1;
            // With an axis of 90° and an incoming polarization of 30°, the factor is cos²(60°) =
            // 0.25. An axis equal to the incoming angle gives 1.
            float k = float.IsNaN(polarization) ? 0.5f : Mathf.Pow(Mathf.Cos((angle - polarization) * Mathf.Deg2Rad), 2);
            polarization = angle;
            return k;
        }
    }
}
