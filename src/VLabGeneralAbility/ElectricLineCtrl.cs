/*
 * Traces field lines from seed points by stepping along a computed field direction, and rebuilds
 * them as LineRenderer objects whenever a Draw call, SetDistance or probe movement asks. The Draw
 * methods store the kind, seeds, point cap and step, then Redraw traces each seed through Trace,
 * which uses Field for direction and NearSink for stopping. Update does two independent jobs each
 * frame: it eases alpha toward the Hide/Show target, and while projecting it compares probe
 * positions with the last frame's to trigger redraws and the two callbacks. Init should run before
 * drawing, because line widths are read when lines are created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 场线：从各起点（挂载物体的局部坐标）沿场方向每步 step 走出一条线（至多 maxPoints 个点），线中段带一个箭头。
    /// 场源：设了探头（InitTouPiXie）时，探头依次为正、负、正、负……电荷（磁极 N、S）；没有探头时，电场为挂载物体处的
    /// 正点电荷，磁场为沿其 up 轴的磁铁（偶极子）；通电发箭线（TouFaXie）为从探头 0 流向探头 1（无探头时沿 up 轴过物体）的电流的环形磁场。
    /// 探头移动时每帧重画（Stop 停止）：移动的那帧回调 XSDCX(间距)，移动后第一个静止帧回调 XSCGX(间距)。
    /// Hide/Show：mode 0 立即，1 在 1 秒内渐隐/渐显。
    /// </summary>
    public class ElectricLineCtrl : MonoBehaviour
    {
        private enum Kind { Electric, Magnetic, TouFaXie }

        private float lineWidth, arrowWidth;
        private Kind kind;
        /// <summary>
        /// Seed points in this object's local space; the list is kept, not copied, and every redraw
        /// reuses it.
        /// </summary>
        private List<Vector3> seeds;
        private int maxPoints;
        private float step;
        private readonly List<Transform> probes = new List<Transform>();
        private readonly List<GameObject> lineObjects = new List<GameObject>();
        /// <summary>
        /// Set by InitTouPiXie and cleared by Stop; Update watches the probes only while this is
        /// true.
        /// </summary>
        private bool projecting;
        /// <summary>
        /// True from a frame in which the probes moved until the first still frame, so XSCGX fires
        /// once per spell of movement.
        /// </summary>
        private bool changing;
        /// <summary>
        /// Probe positions seen in the last frame; null means the next Update only records them, so
        /// the first frame after InitTouPiXie never counts as movement.
        /// </summary>
        private Vector3[] lastProbePositions;
        /// <summary>
        /// alpha is the value on screen and targetAlpha the one Fade asked for; Update moves alpha
        /// toward the target.
        /// </summary>
        private float alpha = 1, targetAlpha = 1;
        private Action<object> onXSDCX, onXSCGX;

        public void Init(float lineWidth, float arrowWidth)
        {
            this.lineWidth = lineWidth;
            this.arrowWidth = arrowWidth;
        }

        public void DrawElectrofield(List<Vector3> data, int maxPoints, float stepDistance)
        {
            Draw(Kind.Electric, data, maxPoints, stepDistance);
        }

        public void DrawMagneticfield(List<Vector3> data, int maxPoints, float stepDistance)
        {
            Draw(Kind.Magnetic, data, maxPoints, stepDistance);
        }

        public void DrawElectroTouFaXie(List<Vector3> list, int maxPoints, float stepDistance)
        {
            Draw(Kind.TouFaXie, list, maxPoints, stepDistance);
        }

        public void Hide(int mode)
        {
            Fade(0, mode);
        }

        public void Show(int mode)
        {
            Fade(1, mode);
        }

        public void InitTouPiXie(string path01, string path02)
        {
            InitTouPiXie(new List<string> { path01, path02 });
        }

        public void InitTouPiXie(List<string> path)
        {
            probes.Clear();
            foreach (string p in path)
            {
                Transform t = FindUtility.FindChild(transform, p);
                if (t == null)
                    Debug.LogError("ElectricLineCtrl error : no probe at " + p);
                else
                    probes.Add(t);
            }
            // Reset so a new probe set is not compared with the positions of the previous one.
            lastProbePositions = null;
            projecting = true;
        }

        public void Stop()
        {
            projecting = false;
        }

        /// <summary>把探头 1 移到离探头 0 为 dis 处（沿两者连线）</summary>
        public void SetDistance(float dis)
        {
            if (probes.Count < 2)
                return;
            // Keeps the direction from probe 0 to probe 1 and changes only the length; if both
            // probes sit at the same point the direction is zero and probe 1 lands on probe 0.
            // While projecting, the next Update also sees this move, redraws again and fires
            // XSDCX.
            probes[1].position = probes[0].position + (probes[1].position - probes[0].position).normalized * dis;
            Redraw();
        }

        public void SetOnXSDCXChange(Action<object> act)
        {
            onXSDCX = act;
        }

        public void SetOnXSCGXChange(Action<object> act)
        {
            onXSCGX = act;
        }

        private void Update()
        {
            if (alpha != targetAlpha)
            {
                // MoveTowards with Time.deltaTime changes alpha by at most 1 per second, so a full
                // fade takes one second; it runs even when projecting is off.
                alpha = Mathf.MoveTowards(alpha, targetAlpha, Time.deltaTime);
                ApplyAlpha();
            }
            if (!projecting || probes.Count == 0)
                return;
            Vector3[] positions = probes.Select(t => t.position).ToArray();
            // Any change in any probe position counts as movement, and so does a change in the
            // number of probes.
            bool moved = lastProbePositions != null && !positions.SequenceEqual(lastProbePositions);
            lastProbePositions = positions;
            if (moved)
            {
                Redraw();
                changing = true;
                onXSDCX?.Invoke(Gap());
            }
            else if (changing)
            {
                changing = false;
                onXSCGX?.Invoke(Gap());
            }
        }

        private float Gap()
        {
            // With fewer than two probes the reported gap is 0.
            return probes.Count < 2 ? 0 : Vector3.Distance(probes[0].position, probes[1].position);
        }

        private void Draw(Kind kind, List<Vector3> data, int maxPoints, float stepDistance)
        {
            this.kind = kind;
            seeds = data;
            this.maxPoints = maxPoints;
            step = stepDistance;
            Redraw();
        }

        private void Redraw()
        {
            foreach (GameObject go in lineObjects)
                Destroy(go);
            lineObjects.Clear();
            // Until a Draw method has supplied seeds, SetDistance and probe movement only clear
            // old lines.
            if (seeds == null)
                return;
            for (int i = 0; i < seeds.Count; i++)
            {
                // Seeds become world points here because tracing and the renderers (useWorldSpace)
                // use world coordinates, so lines already drawn do not follow this object if it
                // moves.
                List<Vector3> points = Trace(transform.TransformPoint(seeds[i]));
                GameObject line = new GameObject("FieldLine" + i);
                line.transform.SetParent(transform, false);
                NewLine(line, points.ToArray(), lineWidth, lineWidth);
                if (points.Count > 1)
                {
                    // The arrow covers the segment just past the middle: with 5 points mid is 2
                    // and the arrow runs from points[2] to points[3]; with 2 points it covers the
                    // whole line.
                    int mid = (points.Count - 1) / 2;
                    GameObject arrow = new GameObject("Arrow");
                    arrow.transform.SetParent(line.transform, false);
                    // Width tapers from arrowWidth to 0, so the arrow points in the tracing
                    // direction.
                    NewLine(arrow, new[] { points[mid], points[mid + 1] }, arrowWidth, 0);
                }
                lineObjects.Add(line);
            }
            // New renderers start opaque, so the current alpha is applied to them as well.
            ApplyAlpha();
        }

        private static void NewLine(GameObject go, Vector3[] points, float startWidth, float endWidth)
        {
            LineRenderer lr = go.AddComponent<LineRenderer>();
            lr.useWorldSpace = true;
            lr.startWidth = startWidth;
            lr.endWidth = endWidth;
            lr.positionCount = points.Length;
            lr.SetPositions(points);
        }

        private List<Vector3> Trace(Vector3 p)
        {
            var points = new List<Vector3> { p };
            // The seed counts as one point, so maxPoints of 1 or less gives just the seed and no
            // arrow.
            while (points.Count < maxPoints)
            {
                Vector3 dir = Field(p).normalized;
                // Tracing stops where the field vanishes, for example exactly on a source, or
                // within one step of a sink probe.
                if (dir == Vector3.zero || NearSink(p))
                    break;
                // 中点法：按半步处的场方向走一步
                Vector3 mid = Field(p + dir * (step / 2)).normalized;
                // If the field at the half-step point is zero, the starting direction is used
                // instead.
                p += (mid == Vector3.zero ? dir : mid) * step;
                points.Add(p);
            }
            return points;
        }

        private Vector3 Field(Vector3 p)
        {
            if (kind == Kind.TouFaXie)
            {
                // With two or more probes the wire runs through probe 0 toward probe 1, and any
                // further probes are ignored; otherwise the wire runs along up through this
                // object.
                bool wire = probes.Count >= 2;
                Vector3 axis = wire ? (probes[1].position - probes[0].position).normalized : transform.up;
                // The cross product of the wire direction and the offset from the wire is tangent
                // to a circle around the wire, so traced lines loop around it.
                return Vector3.Cross(axis, p - (wire ? probes[0].position : transform.position));
            }
            if (probes.Count > 0)
            {
                Vector3 e = Vector3.zero;
                for (int i = 0; i < probes.Count; i++)
                {
                    // Each probe adds r/|r|³, a unit-strength inverse-square term, positive for
                    // even indices and negative for odd ones; a probe within 1e-5 of the point is
                    // skipped.
                    Vector3 r = p - probes[i].position;
                    if (r.sqrMagnitude > 1e-10f)
                        e += r * ((i % 2 == 0 ? 1 : -1) / (r.sqrMagnitude * r.magnitude));
                }
                return e;
            }
            // Without probes the electric field points radially away from this object, so electric
            // lines run straight out.
            Vector3 n = (p - transform.position).normalized;
            if (kind == Kind.Electric)
                return n;
            Vector3 m = transform.up;
            // Dipole direction 3(m·n)n − m with unit moment m along up: on the axis it equals 2m,
            // on the equator −m.
            return 3 * Vector3.Dot(m, n) * n - m;
        }

        // 走到负电荷（S 极）一步之内即止
        private bool NearSink(Vector3 p)
        {
            if (kind == Kind.TouFaXie)
                return false;
            // Only odd-index probes, the ones given a negative sign in Field, stop a line; without
            // probes nothing does.
            for (int i = 1; i < probes.Count; i += 2)
                if (Vector3.Distance(p, probes[i].position) < step)
                    return true;
            return false;
        }

        private void Fade(float target, int mode)
        {
            targetAlpha = target;
            // Any mode other than 0 leaves alpha where it is and lets Update animate it.
            if (mode == 0)
                alpha = target;
            ApplyAlpha();
        }

        private void ApplyAlpha()
        {
            foreach (GameObject go in lineObjects)
                foreach (LineRenderer lr in go.GetComponentsInChildren<LineRenderer>(true))
                {
                    // Only alpha is replaced; each renderer keeps its existing RGB.
                    lr.startColor = new Color(lr.startColor.r, lr.startColor.g, lr.startColor.b, alpha);
                    lr.endColor = new Color(lr.endColor.r, lr.endColor.g, lr.endColor.b, alpha);
                    // Renderers are switched off at alpha 0 and on again as soon as alpha rises
                    // above 0.
                    lr.enabled = alpha > 0;
                }
        }
    }
}
