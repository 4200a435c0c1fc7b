/*
 * Draws a laser as a thin single-colour beam and, at each hit reported to OnHit, adds one line
 * along the surface normal plus up to three arcs for the incident, reflected and refracted angles.
 * Init stores colours, arc radii and the normal length, then passes detectLayer and internalUpdate
 * on to Setup. SetLineWidth can change the three line widths at any time. FirstBeam and Width
 * supply the starting beam and a width that is the same for every segment.
 */
using UnityEngine;

namespace VLabGeneralAbility.LitComp
{
    /// <summary>
    /// 激光：细光束；每个界面处画法线（子物体 "Normal0"…）和标出入射角、反射角、折射角的圆弧（"Arc0"…）
    /// </summary>
    public class LaserLit : BaseLit
    {
        const float NormalLength = 0.2f;  // 法线每侧长度（米），乘以 normalLineLengthParam
        const int ArcSegments = 10;

        Color laser = Color.red, normal = Color.white, angle = new Color(1, 0.92f, 0.016f);
        float incidentR = 0.15f, reflectR = 0.1f, refractR = 0.15f, normalLength = NormalLength;
        float beamWidth = 0.025f, normalWidth = 0.02f, arcWidth = 0.015f;

        public bool Init(Color laser, Color normal, Color angle, float incidentR, float reflectR, float refractR,
                         string detectLayer, bool internalUpdate, float normalLineLengthParam)
        {
            // default(Color)：Lua 未传该参数，用内置颜色
            if (laser != default(Color)) this.laser = laser;
            if (normal != default(Color)) this.normal = normal;
            if (angle != default(Color)) this.angle = angle;
            this.incidentR = incidentR;
            this.reflectR = reflectR;
            this.refractR = refractR;
            // With the default 0.2 and normalLineLengthParam 1.5, the normal line runs from point
            // − n·0.3 to point + n·0.3. A parameter of 0 collapses the line to the hit point.
            normalLength = NormalLength * normalLineLengthParam;
            Setup(detectLayer, internalUpdate);
            return true;
        }

        public bool SetLineWidth(float beam, float normal, float arc)
        {
            beamWidth = beam;
            normalWidth = normal;
            arcWidth = arc;
            return true;
        }

        /// <summary>
        /// 0.589 is the wavelength at which LitUtils.RefractiveIndex returns a medium's listed
        /// index unchanged.
        /// </summary>
        protected override Beam FirstBeam() => new Beam { color = laser, waveLength = 0.589f };

        protected override float Width(int segment) => beamWidth;

        protected override void OnHit(Vector3 point, Vector3 n, Vector3 incident, Vector3 reflected, Vector3 refracted)
        {
            // Line("Normal") supplies the renderer for this hit's normal. Its two points sit
            // symmetrically on either side of the hit point along n.
            LineRenderer line = Line("Normal");
            line.positionCount = 2;
            line.SetPosition(0, point - n * normalLength);
            line.SetPosition(1, point + n * normalLength);
            line.startWidth = line.endWidth = normalWidth;
            line.startColor = line.endColor = normal;
            // The incident arc runs from the normal to the reversed incoming direction, so it
            // spans the angle on the side the ray arrived from.
            Arc(point, n, -incident, incidentR);
            // A zero vector marks a missing reflected or refracted ray, and no arc is drawn for
            // it. The refracted arc starts from −n because that ray leaves on the far side of the
            // surface.
            if (reflected != Vector3.zero) Arc(point, n, reflected, reflectR);
            if (refracted != Vector3.zero) Arc(point, -n, refracted, refractR);
        }

        // 以 point 为圆心、半径 r，从方向 from 转到方向 to 的圆弧
        void Arc(Vector3 point, Vector3 from, Vector3 to, float r)
        {
            LineRenderer line = Line("Arc");
            // The axis is perpendicular to both directions, so turning from about it by the full
            // angle lands on to. The eleven points at 0%, 10% … 100% of that angle trace the arc
            // at radius r; for example, 40° gives a point every 4°.
            Vector3 axis = Vector3.Cross(from, to);
            float deg = Vector3.Angle(from, to);
            line.positionCount = ArcSegments + 1;
            for (int i = 0; i <= ArcSegments; i++)
                line.SetPosition(i, point + Quaternion.AngleAxis(deg * i / ArcSegments, axis) * from * r);
            line.startWidth = line.endWidth = arcWidth;
            line.startColor = line.endColor = angle;
        }
    }
}
