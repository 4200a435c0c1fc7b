// Stand-in for UnityEngine.Collider and BoxCollider: a marker that an object can be hit by the mouse;
// enabled, isTrigger, the material and the box (center, size in the object's local space) as plain state; the
// world bounds (AABB) that Physics' shape casts test, ClosestPoint on them, and Collider.Raycast against the
// turned box itself.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }

        internal virtual Bounds LocalBox => new Bounds(Vector3.zero, Vector3.one);

        /// <summary>The world AABB of the local box's eight corners.</summary>
        public Bounds bounds => LocalBox.ToWorld(transform);

        public Vector3 ClosestPoint(Vector3 position) => bounds.ClosestPoint(position);

        /// <summary>The ray's hit on this collider's shape (the local box, turned and scaled with the object);
        /// as in Unity, a ray starting inside does not hit it.</summary>
        public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            ToLocal(ray, out Vector3 o, out Vector3 d);
            Bounds box = LocalBox;
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < box.min[i] || o[i] > box.max[i]) return false;
                    continue;
                }
                float t1 = (box.min[i] - o[i]) / d[i], t2 = (box.max[i] - o[i]) / d[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tMin) { tMin = t1; axis = i; }
                tMax = Mathf.Min(tMax, t2);
            }
            if (tMin > tMax || tMin < 0 || tMin > maxDistance) return false;
            Vector3 n = Vector3.zero;
            n[axis] = d[axis] > 0 ? -1 : 1;
            hitInfo = Hit(ray, tMin, n);
            return true;
        }

        // 射线转到本地空间（仿射变换，参数 t 与世界空间相同）
        internal void ToLocal(Ray ray, out Vector3 origin, out Vector3 direction)
        {
            origin = transform.InverseTransformPoint(ray.origin);
            direction = transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
        }

        // 本地法线转世界法线（逆转置：旋转 × 缩放的倒数）
        internal RaycastHit Hit(Ray ray, float t, Vector3 localNormal)
        {
            Vector3 s = transform.lossyScale;
            Vector3 n = transform.rotation * new Vector3(localNormal.x / s.x, localNormal.y / s.y, localNormal.z / s.z);
            return new RaycastHit { point = ray.origin + ray.direction * t, normal = n.normalized, distance = t, collider = this };
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds LocalBox => new Bounds(center, size);
    }
}
