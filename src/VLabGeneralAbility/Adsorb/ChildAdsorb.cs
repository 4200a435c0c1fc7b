/*
 * Lets a draggable child find an adsorb parent and attach to it. One of three Init overloads picks
 * the mode: view casts (Angle), plain distance (Distance), or distance with up-vector angle
 * (AngleDistance). Pressing the mouse records drag depth and offset and starts detecting, dragging
 * moves the root object, and releasing stops detecting and attaches to the current candidate.
 * While detecting, Update runs Detect every detectFrequency seconds. SetCandidate moves the visual
 * effect to the new candidate and fires a "Candidate" event. Attach, Detach, Fire and adsorbParent
 * come from AdsorbObj.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility.Adsorb
{
    /// <summary>
    /// 吸附的子物体：检测期间（拖动中）每 detectFrequency 秒找一个可吸附的 ParentAdsorb 作候选并显示吸附效果，
    /// 停止检测（放下）时吸附到候选上。鼠标按下开始检测，拖动时物体随鼠标移动，松开停止检测。
    /// VIEW：相机→子物体的射线（或从子物体出发、沿此方向的球形/盒形投射）打中的父物体；
    /// DIST：距离在吸附半径内的父物体；SURFACE：距离在 [min,max]、上方向夹角在 [minAngle,maxAngle] 内的父物体
    /// </summary>
    public class ChildAdsorb : AdsorbObj
    {
        /// <summary>
        /// Green, used both for highlights and for the ghost shadow.
        /// </summary>
        private static readonly Color effectColor = new Color(0, 1, 0);

        private string[] parents = new string[0];
        /// <summary>
        /// Stays None until an Init is called, and Detect returns null for None, so no candidate is
        /// ever found.
        /// </summary>
        private AdsorbType mode = AdsorbType.None;
        private Camera cam;
        private string detectTag = "";
        private DetectMode detectMode;
        private AdsorbEffectManager.AdsorbEffectType effect;
        private bool needCUS;
        private Vector3 centerOffset;
        private float adsorb3DDistance;
        /// <summary>
        /// Vector3.Angle yields 0 to 180, so the defaults of 0 and 360 accept any tilt.
        /// </summary>
        private float maxDist, minDist, maxAngle = 360, minAngle;
        private float radius;
        private Vector3 halfExtents, euler;
        /// <summary>
        /// Cast length used by sphere and box detection; the plain view ray ignores it.
        /// </summary>
        private float maxDistance = float.PositiveInfinity;
        private int maxLayer;
        private int ghostMat;
        private Transform ghostPath;
        /// <summary>
        /// Empty or null priorities give every parent priority 0, so distance alone decides.
        /// </summary>
        private Dictionary<string, int> priorities = new Dictionary<string, int>();

        private bool detecting;
        private float detectFrequency;
        private float timer;
        private readonly AdsorbEffectManager effects = new AdsorbEffectManager();
        /// <summary>
        /// -1 means no ghost shadow exists.
        /// </summary>
        private int ghostId = -1;
        private float dragDepth;
        private Vector3 dragOffset;

        public ParentAdsorb CurrentCandidate { get; private set; }

        public bool GhostActive => ghostId != -1;

        /// <summary>
        /// Angle mode: needs cam, because ViewHits aims from the camera; mode picks sphere, box or
        /// plain ray.
        /// </summary>
        public void Init(string[] parents, Camera cam, string detectTag, DetectMode mode, AdsorbEffectManager.AdsorbEffectType effect, float df, bool needCUS)
        {
            this.parents = parents;
            this.cam = cam;
            this.detectTag = detectTag;
            detectMode = mode;
            this.effect = effect;
            detectFrequency = df;
            this.needCUS = needCUS;
            this.mode = AdsorbType.Angle;
        }

        /// <summary>
        /// Distance mode sets neither cam nor detectFrequency; with a frequency of 0, Update
        /// detects on every frame.
        /// </summary>
        public void Init(string[] parents, Vector3 centerOffset, float adsorb3DDistance, string detectTag, AdsorbEffectManager.AdsorbEffectType effect, bool ncus)
        {
            this.parents = parents;
            this.centerOffset = centerOffset;
            this.adsorb3DDistance = adsorb3DDistance;
            this.detectTag = detectTag;
            this.effect = effect;
            needCUS = ncus;
            mode = AdsorbType.Distance;
        }

        /// <summary>
        /// The effect comes in as an int and is cast to the enum.
        /// </summary>
        public void Init(string[] parents, Camera cam, int effect, float df, float maxDist, float minDist, float maxAngle, float minAngle, string adsorbTag)
        {
            this.parents = parents;
            this.cam = cam;
            this.effect = (AdsorbEffectManager.AdsorbEffectType)effect;
            detectFrequency = df;
            this.maxDist = maxDist;
            this.minDist = minDist;
            this.maxAngle = maxAngle;
            this.minAngle = minAngle;
            detectTag = adsorbTag;
            mode = AdsorbType.AngleDistance;
        }

        public void SetGHostMat(int index)
        {
            ghostMat = index;
        }

        public void SetGHostPath(Transform ghost)
        {
            ghostPath = ghost;
        }

        /// <param name="maxLayer">层号 0..31</param>
        public void SetBoxColliderDetectParams(Vector3 centerOffset, Vector3 halfExtents, float maxDistance, int maxLayer, Vector3 euler)
        {
            // InLayer keeps only hits whose layer equals maxLayer exactly.
            this.centerOffset = centerOffset;
            this.halfExtents = halfExtents;
            this.maxDistance = maxDistance;
            this.maxLayer = maxLayer;
            this.euler = euler;
        }

        public void SetSphereColliderDetectParams(float radius, Vector3 centerOffset, float maxDistance, int maxLayer)
        {
            // centerOffset is shared with the other modes as the detection origin offset.
            this.radius = radius;
            this.centerOffset = centerOffset;
            this.maxDistance = maxDistance;
            this.maxLayer = maxLayer;
        }

        /// <summary>
        /// 父物体类型名 → 优先级，同时可吸附时取优先级高的
        /// </summary>
        public bool SetPriority(Dictionary<string, int> priorities)
        {
            this.priorities = priorities;
            return priorities != null;
        }

        public void SetDetectFrequency(float f)
        {
            detectFrequency = f;
        }

        /// <summary>
        /// true：开始检测（已吸附的先解除）；false：停止检测，有候选则吸附上去
        /// </summary>
        public void ChildDetecting(bool b)
        {
            if (b)
            {
                // An existing attachment is released before the search starts, so the child never
                // stays attached while dragged.
                if (adsorbParent != null)
                    Detach(this);
                // Starting the timer at the full interval makes the next Update detect at once.
                timer = detectFrequency;
            }
            else if (CurrentCandidate != null)
            {
                // The candidate is cleared first, which hides its effect and fires a false
                // "Candidate" event before Attach runs.
                ParentAdsorb target = CurrentCandidate;
                SetCandidate(null);
                Attach(this, target, TypeString(mode));
            }
            detecting = b;
        }

        public void RemoveAdsorption()
        {
            if (adsorbParent != null)
                Detach(this);
        }

        public override void WillDestroy()
        {
            // Stops detection and hides any effect before the base teardown.
            detecting = false;
            ShowEffect(false);
            base.WillDestroy();
        }

        private void Update()
        {
            if (!detecting)
                return;
            // E.g. a frequency of 0.2 s at 0.1 s frames detects every second frame; the timer
            // restarts at 0 rather than carrying the remainder.
            timer += Time.deltaTime;
            if (timer < detectFrequency)
                return;
            timer = 0;
            SetCandidate(Detect());
        }

        private void OnMouseDown()
        {
            Transform root = transform.root;
            // Depth of the root in screen space, so dragging moves it in a plane parallel to the
            // screen.
            dragDepth = Camera.main.WorldToScreenPoint(root.position).z;
            // Keeps the grab point under the cursor instead of snapping the root's origin to it.
            dragOffset = root.position - MouseWorld();
            ChildDetecting(true);
        }

        private void OnMouseDrag()
        {
            transform.root.position = MouseWorld() + dragOffset;
        }

        private void OnMouseUp()
        {
            ChildDetecting(false);
        }

        private Vector3 MouseWorld()
        {
            return Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, dragDepth));
        }

        private ParentAdsorb Detect()
        {
            // The offset is added in world space, without the object's rotation.
            Vector3 origin = transform.position + centerOffset;
            IEnumerable<(ParentAdsorb p, float d)> found;
            switch (mode)
            {
                case AdsorbType.Angle:
                    // Hits on objects without a ParentAdsorb give null and are removed by the
                    // shared filter below; the cast distance is used for ordering.
                    found = ViewHits(origin).Select(h => (h.collider.GetComponentInParent<ParentAdsorb>(), h.distance));
                    break;
                case AdsorbType.Distance:
                    // A parent's Param of 0 or more is its own radius, and a negative one falls
                    // back to adsorb3DDistance; e.g. Param -1 and adsorb3DDistance 0.5 let a
                    // parent 0.4 away pass.
                    found = ParentAdsorb.Live.Select(p => (p, Vector3.Distance(origin, p.transform.position)))
                        .Where(x => x.Item2 <= (x.p.Param >= 0 ? x.p.Param : adsorb3DDistance));
                    break;
                case AdsorbType.AngleDistance:
                    // maxDist 0 or less removes the upper bound; the angle compares the up
                    // vectors, so with minAngle 0 and maxAngle 30 a parent tilted 45 degrees
                    // fails.
                    found = ParentAdsorb.Live.Select(p => (p, Vector3.Distance(origin, p.transform.position)))
                        .Where(x => x.Item2 >= minDist && (maxDist <= 0 || x.Item2 <= maxDist))
                        .Where(x => Vector3.Angle(transform.up, x.p.transform.up) is float a && a >= minAngle && a <= maxAngle);
                    break;
                default:
                    return null;
            }
            // Keeps parents whose type is listed, which accept this child, and which carry
            // detectTag when one is set. The highest priority wins, then the nearest; e.g. with
            // {"Beaker":2} a Beaker at 0.5 beats another type at 0.1.
            return found.Where(x => x.p != null && parents.Contains(x.p.TypeName) && x.p.Accepts(this, mode)
                    && (string.IsNullOrEmpty(detectTag) || x.p.tag == detectTag))
                .OrderByDescending(x => priorities != null && priorities.TryGetValue(x.p.TypeName, out int v) ? v : 0).ThenBy(x => x.d)
                .Select(x => x.p).FirstOrDefault();
        }

        private IEnumerable<RaycastHit> ViewHits(Vector3 origin)
        {
            // The direction runs from the camera through the child. Sphere and box casts start at
            // the offset origin, use maxDistance and filter by layer, while the default ray starts
            // at the camera with no length or layer limit.
            Vector3 dir = transform.position - cam.transform.position;
            switch (detectMode)
            {
                case DetectMode.sphere:
                    return Physics.SphereCastAll(origin, radius, dir, maxDistance).Where(InLayer);
                case DetectMode.Box:
                    return Physics.BoxCastAll(origin, halfExtents, dir, Quaternion.Euler(euler), maxDistance).Where(InLayer);
                default:
                    return Physics.RaycastAll(new Ray(cam.transform.position, dir), float.PositiveInfinity);
            }
        }

        private bool InLayer(RaycastHit h)
        {
            return h.collider.gameObject.layer == maxLayer;
        }

        private void SetCandidate(ParentAdsorb p)
        {
            // An unchanged candidate does nothing, so the effect is not rebuilt and no repeated
            // event fires on each detection.
            if (p == CurrentCandidate)
                return;
            ShowEffect(false);
            CurrentCandidate = p;
            ShowEffect(true);
            // Event 2 carries this child, the candidate or null, the mode string, whether a
            // candidate exists, and the "Candidate" tag.
            Fire(2, new List<object> { this, p, TypeString(mode), p != null, "Candidate" });
        }

        /// <summary>
        /// 候选的吸附效果：Outline 高亮父物体，ChildLight 高亮子物体，mat 在吸附位置显示虚影
        /// </summary>
        private void ShowEffect(bool on)
        {
            // Does nothing without a candidate, which is why SetCandidate hides the old effect
            // before replacing the candidate.
            if (CurrentCandidate == null)
                return;
            switch (effect)
            {
                case AdsorbEffectManager.AdsorbEffectType.Outline:
                    Highlight(CurrentCandidate.gameObject, on);
                    break;
                case AdsorbEffectManager.AdsorbEffectType.ChildLight:
                    Highlight(gameObject, on);
                    break;
                case AdsorbEffectManager.AdsorbEffectType.mat:
                    if (on)
                    {
                        Transform gfx = ghostPath != null ? ghostPath : transform;
                        // Puts the ghost where the graphic would sit if this object's origin were
                        // on the candidate's origin.
                        Vector3 pos = CurrentCandidate.transform.position + gfx.position - transform.position;
                        ghostId = effects.CreateGhostShadow(name + "_ghost", gfx.gameObject, CurrentCandidate.gameObject, true, pos, effectColor, "", ghostMat);
                    }
                    else if (ghostId != -1)
                    {
                        effects.DisposeEffect(ghostId);
                        ghostId = -1;
                    }
                    break;
            }
        }

        private static void Highlight(GameObject go, bool on)
        {
            // A Highlighter is added the first time an object needs one and is reused after that.
            Highlighter h = go.GetComponent<Highlighter>();
            if (h == null)
                h = go.AddComponent<Highlighter>();
            h.Highlight(on, effectColor);
        }
    }
}
