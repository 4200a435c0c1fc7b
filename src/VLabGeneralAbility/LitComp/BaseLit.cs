/*
 * Traces a light ray through registered refracting bodies and draws each path as a pooled
 * LineRenderer polyline. LitDetectMethod seeds one beam from SetLitRay's start and direction and
 * queues it. Branch then follows it segment by segment: Step finds where it hits a body or leaves
 * one, and Interface makes the refracted and reflected child beams. The child with the parent's
 * color continues the same polyline, and the others are queued as new branches. Subclasses supply
 * the first beam and the line widths, and may split colors or observe hits. Line pools persist
 * across passes, while the per-pass used counts decide which lines stay visible.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility.LitComp
{
    /// <summary>
    /// 光线追踪：从起点沿方向射线检测，遇到回光物体（ReLitObj）时按斯涅尔定律折射、反射（含全反射）并分叉；
    /// 每条支路画成子物体 "Beam0"、"Beam1"… 上的 LineRenderer（世界坐标的折线，颜色的 alpha 为光强，线宽按段增长）
    /// </summary>
    public abstract class BaseLit : MonoBehaviour
    {
        const int MaxSegments = 20;      // 一条光路最多的段数
        const int MaxBranches = 64;      // 一次追踪最多的支路数
        const float MaxDistance = 100f;  // 一条光路最长的距离（米）
        const float MinIntensity = 0.01f;
        /// <summary>
        /// Each cast starts this far ahead so it does not hit the surface it just left. The offset
        /// is added back into the distance travelled.
        /// </summary>
        const float Skin = 1e-4f;

        /// <summary>
        /// This registry is shared by every light source. A collider whose ReLitObj is not
        /// registered here stops the beam like an opaque object.
        /// </summary>
        static readonly List<ReLitObj> s_Bodies = new List<ReLitObj>();

        /// <summary>一段光线：起点、方向、光强、偏振角（NaN 为自然光）、波长、颜色、所在物体（null 为空气）</summary>
        protected struct Beam
        {
            public Vector3 origin, dir;
            /// <summary>
            /// left is the remaining distance budget, and Next reduces it at each interface.
            /// </summary>
            public float intensity, polarization, waveLength, left;
            public Color color;
            public ReLitObj inside;
            /// <summary>
            /// segment counts the interfaces crossed. It is capped by MaxSegments and also picks
            /// the line width.
            /// </summary>
            public int segment;
            public bool white;
        }

        int layerMask = ~0;
        bool internalUpdate = true;
        int frequency = 1;
        bool on = true, paused;
        Vector3 start, direction;
        readonly Dictionary<string, List<LineRenderer>> pools = new Dictionary<string, List<LineRenderer>>();
        /// <summary>
        /// Per-prefix count of lines handed out in the current pass. Index n of a pool is the n-th
        /// line drawn this pass.
        /// </summary>
        readonly Dictionary<string, int> used = new Dictionary<string, int>();

        internal static void Register(ReLitObj body)
        {
            // Destroyed bodies compare equal to null and are removed before the duplicate check.
            s_Bodies.RemoveAll(b => b == null);
            if (!s_Bodies.Contains(body)) s_Bodies.Add(body);
        }

        protected void Setup(string detectLayer, bool update)
        {
            // Layer names are separated by commas, as in "Glass,Water". An empty string means
            // every layer.
            layerMask = string.IsNullOrEmpty(detectLayer) ? ~0 : LayerMask.GetMask(detectLayer.Split(','));
            internalUpdate = update;
        }

        public void SetOnOff(bool isOn)
        {
            on = isOn;
            // Turning the source off hides every line. Turning it on draws again at the next
            // detection.
            if (!isOn) HideUnused(true);
        }

        public void Pause(bool isPaused)
        {
            paused = isPaused;
        }

        public void SetLitRay(Vector3 start, Vector3 dir)
        {
            this.start = start;
            // A zero vector stays zero, and LitDetectMethod treats that as having no ray.
            direction = dir.normalized;
        }

        public void SetDetectFrequency(int frames)
        {
            frequency = frames;
        }

        public void LitDetectMethod()
        {
            if (!on || paused || direction == Vector3.zero) return;
            // Resetting the counts makes Line reuse each pool from index 0.
            used.Clear();
            var pending = new Queue<Beam>();
            // FirstBeam sets the color, wavelength and other fields. The start point, direction,
            // full intensity, unpolarized state and distance budget are then overwritten.
            Beam first = FirstBeam();
            first.origin = start;
            first.dir = direction;
            first.intensity = 1;
            first.polarization = float.NaN;
            first.left = MaxDistance;
            pending.Enqueue(first);
            int branches = 0;
            while (pending.Count > 0 && branches++ < MaxBranches) Branch(pending.Dequeue(), pending);
            // Lines used in an earlier pass but not in this one are disabled.
            HideUnused(false);
        }

        void Update()
        {
            // A frequency of 1 or less runs every frame. A frequency of 3 runs only on frames
            // divisible by 3.
            if (internalUpdate && (frequency <= 1 || Time.frameCount % frequency == 0)) LitDetectMethod();
        }

        /// <summary>光源发出的第一段光线（颜色、波长）</summary>
        protected abstract Beam FirstBeam();

        /// <summary>第 segment 段起点处的线宽</summary>
        protected abstract float Width(int segment);

        /// <summary>光线进入介质折射时分出的各色光（白光在此色散）</summary>
        protected virtual IEnumerable<Beam> Split(Beam b, ReLitObj body)
        {
            yield return b;
        }

        /// <summary>光线在界面 point 处（法线 normal 朝入射一侧）的入射、反射、折射方向（无则为零向量）</summary>
        protected virtual void OnHit(Vector3 point, Vector3 normal, Vector3 incident, Vector3 reflected, Vector3 refracted)
        {
        }

        // 一条支路：沿第一个同色子光线延续折线，其余子光线排队成新支路
        void Branch(Beam b, Queue<Beam> pending)
        {
            var points = new List<Vector3> { b.origin };
            Beam head = b;
            while (b.segment < MaxSegments)
            {
                List<Beam> next = Step(b, points);
                if (next.Count == 0) break;
                // Refracted children are added before the reflected one. Without a color split,
                // the refracted beam therefore continues this line and the reflection is queued.
                int k = next.FindIndex(n => n.color == b.color);
                for (int i = 0; i < next.Count; i++)
                    if (i != k) pending.Enqueue(next[i]);
                // When no child keeps the color, as after dispersion, the polyline ends here and
                // each child starts its own branch at this point.
                if (k < 0) break;
                b = next[k];
            }
            LineRenderer line = Line("Beam");
            line.positionCount = points.Count;
            for (int i = 0; i < points.Count; i++) line.SetPosition(i, points[i]);
            // Width runs from the first beam's segment to one past the last segment. The alpha at
            // each end is that beam's intensity.
            line.startWidth = Width(head.segment);
            line.endWidth = Width(b.segment + 1);
            line.startColor = WithAlpha(head.color, head.intensity);
            line.endColor = WithAlpha(b.color, b.intensity);
        }

        // 走一段：加上终点，返回在回光物体界面上产生的子光线
        List<Beam> Step(Beam b, List<Vector3> points)
        {
            var children = new List<Beam>();
            RaycastHit hit;
            if (b.inside == null)
            {
                if (!Physics.Raycast(b.origin + b.dir * Skin, b.dir, out hit, b.left, layerMask))
                {
                    // On a miss the line runs out the whole remaining budget and the branch ends.
                    points.Add(b.origin + b.dir * b.left);
                    return children;
                }
                points.Add(hit.point);
                ReLitObj body = hit.collider.GetComponent<ReLitObj>();
                // A hit on a collider that is not a registered body ends the branch at the hit
                // point.
                if (body == null || !s_Bodies.Contains(body)) return children;
                Interface(b, hit.point, hit.normal, body, true, hit.distance + Skin, children);
            }
            else
            {
                // 出射点：从远处沿反方向射回本物体
                Vector3 far = b.origin + b.dir * b.left;
                Collider col = b.inside.GetComponent<Collider>();
                // A ray that starts inside a collider does not report its surface. Casting back
                // from the far end of the budget finds the exit point instead.
                if (col == null || !col.Raycast(new Ray(far, -b.dir), out hit, b.left))
                {
                    points.Add(far);
                    return children;
                }
                points.Add(hit.point);
                // The normal is flipped so it faces the inside, which is the incident side. The
                // distance travelled is left minus hit.distance: with left 10 and a hit 7 back
                // from the far point, it is 3.
                Interface(b, hit.point, -hit.normal, b.inside, false, b.left - hit.distance, children);
            }
            return children;
        }

        void Interface(Beam b, Vector3 point, Vector3 normal, ReLitObj body, bool entering, float travelled, List<Beam> children)
        {
            // cosi is positive because the normal faces the incoming beam.
            float cosi = -Vector3.Dot(normal, b.dir);
            Vector3 reflected = Vector3.Reflect(b.dir, normal), refracted = Vector3.zero;
            bool total = false;
            float pol = b.polarization;
            // Only on entry can the body change the polarization, through ref, and scale the
            // transmitted fraction.
            float pass = entering ? body.Pass(ref pol) : 1;
            // Colors are split only on entry, so dispersion happens at the entry surface and
            // exiting beams keep their wavelength.
            foreach (Beam c in entering ? Split(b, body) : new[] { b })
            {
                float n = LitUtils.RefractiveIndex(body.medium, c.waveLength);
                float eta = entering ? 1 / n : n;
                // This is the vector form of Snell's law. Leaving n=1.5 with cosi=0.6 gives
                // 1−2.25·0.64 = −0.44, which is total internal reflection.
                float k = 1 - eta * eta * (1 - cosi * cosi);
                if (k < 0)
                {
                    total = true;
                    // Only this color is skipped, but the flag still forces the reflection of the
                    // whole beam below.
                    continue;
                }
                Beam t = Next(c, point, eta * c.dir + (eta * cosi - Mathf.Sqrt(k)) * normal, travelled);
                // OnHit is given the direction of the first color that refracts.
                if (refracted == Vector3.zero) refracted = t.dir;
                t.intensity *= body.refractPercent * pass * (entering ? body.refractInside : 1);
                t.polarization = pol;
                t.inside = entering ? body : null;
                children.Add(t);
            }
            if (total || body.listenReflect)
            {
                Beam r = Next(b, point, reflected, travelled);
                // Under total reflection the percentage factor is 1, and only the side factor
                // applies.
                r.intensity *= (total ? 1 : body.reflectPercent) * (entering ? body.reflectOuter : body.reflectInside);
                // The reflected beam stays on the incident side: outside when entering, inside the
                // body when exiting.
                r.inside = entering ? null : body;
                children.Add(r);
            }
            else
            {
                reflected = Vector3.zero;
            }
            // Children that are too dim or have no distance left are dropped before the caller
            // sees them.
            children.RemoveAll(c => c.intensity < MinIntensity || c.left <= 0);
            // reflected is zero here when no reflection was made.
            OnHit(point, normal, b.dir, reflected, refracted);
        }

        static Beam Next(Beam b, Vector3 point, Vector3 dir, float travelled)
        {
            b.origin = point;
            b.dir = dir.normalized;
            b.left -= travelled;
            b.segment++;
            return b;
        }

        static Color WithAlpha(Color c, float a) => new Color(c.r, c.g, c.b, a);

        /// <summary>取下一条名为 prefix+序号 的子物体上的线（没有就建）</summary>
        protected LineRenderer Line(string prefix)
        {
            if (!pools.TryGetValue(prefix, out var pool)) pools[prefix] = pool = new List<LineRenderer>();
            used.TryGetValue(prefix, out int n);
            used[prefix] = n + 1;
            // When every pooled line is already in use, the pool grows by one child named prefix
            // plus index, such as Beam3.
            if (n == pool.Count)
            {
                var go = new GameObject(prefix + n);
                go.transform.SetParent(transform, false);
                pool.Add(go.AddComponent<LineRenderer>());
            }
            pool[n].enabled = true;
            return pool[n];
        }

        void HideUnused(bool all)
        {
            foreach (var p in pools)
            {
                used.TryGetValue(p.Key, out int n);
                // With all set, every pooled line is hidden. Otherwise only those past this pass's
                // count are hidden.
                for (int i = all ? 0 : n; i < p.Value.Count; i++)
                {
                    p.Value[i].positionCount = 0;
                    p.Value[i].enabled = false;
                }
            }
        }
    }
}
