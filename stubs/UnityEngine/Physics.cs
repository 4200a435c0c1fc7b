// Stand-in for UnityEngine.Physics: ray, line, box and sphere casts, tested for real against the enabled
// colliders of active objects on the masked layers: a ray against each collider's shape (Collider.Raycast),
// a box or sphere against their world bounds (AABB). A cast box is swept as
// its world AABB and a sphere as its bounding cube. As in Unity, a ray starting inside a collider does not
// hit it, a cast shape that overlaps one at the start hits it at distance 0 (point zero).
// IgnoreCollision keeps a pair of colliders out of the trigger messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        internal static readonly HashSet<(int, int)> s_Ignored = new HashSet<(int, int)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            var key = TriggerDispatch.Key(collider1, collider2);
            if (ignore) s_Ignored.Add(key);
            else s_Ignored.Remove(key);
        }

        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = Cast(origin, direction, Vector3.zero, maxDistance, layerMask).FirstOrDefault();
            return hitInfo.collider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers) =>
            Raycast(start, end - start, out _, (end - start).magnitude, layerMask);

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers) =>
            Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) =>
            Cast(ray.origin, ray.direction, Vector3.zero, maxDistance, DefaultRaycastLayers);

        public static RaycastHit[] BoxCastAll(Vector3 center, Vector3 halfExtents, Vector3 direction, Quaternion orientation, float maxDistance)
        {
            Vector3 x = orientation * new Vector3(halfExtents.x, 0, 0), y = orientation * new Vector3(0, halfExtents.y, 0), z = orientation * new Vector3(0, 0, halfExtents.z);
            var ext = new Vector3(Mathf.Abs(x.x) + Mathf.Abs(y.x) + Mathf.Abs(z.x), Mathf.Abs(x.y) + Mathf.Abs(y.y) + Mathf.Abs(z.y), Mathf.Abs(x.z) + Mathf.Abs(y.z) + Mathf.Abs(z.z));
            return Cast(center, direction, ext, maxDistance, DefaultRaycastLayers);
        }

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance) =>
            Cast(origin, direction, Vector3.one * radius, maxDistance, DefaultRaycastLayers);

        // 沿 dir 扫过半尺寸为 ext 的轴对齐盒（ext 为零即射线，按碰撞体形状求交），按距离排序
        static RaycastHit[] Cast(Vector3 origin, Vector3 direction, Vector3 ext, float maxDistance, int layerMask)
        {
            Vector3 dir = direction.normalized;
            var hits = new List<RaycastHit>();
            if (dir == Vector3.zero) return hits.ToArray();
            bool shape = ext != Vector3.zero;
            foreach (var go in GameObject.s_All.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
                foreach (var col in go.GetComponents<Collider>().Where(c => c.enabled))
                {
                    // 射线按碰撞体自身的形状求交（转动的盒、网格）
                    if (!shape)
                    {
                        if (col.Raycast(new Ray(origin, dir), out RaycastHit hit, maxDistance)) hits.Add(hit);
                        continue;
                    }
                    Bounds b = col.bounds;
                    Vector3 min = b.min - ext, max = b.max + ext;
                    float tIn = float.NegativeInfinity, tOut = float.PositiveInfinity;
                    int axis = 0;
                    bool miss = false;
                    for (int i = 0; i < 3 && !miss; i++)
                    {
                        if (Mathf.Abs(dir[i]) < 1e-8f) { miss = origin[i] < min[i] || origin[i] > max[i]; continue; }
                        float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                        if (t1 > t2) (t1, t2) = (t2, t1);
                        if (t1 > tIn) { tIn = t1; axis = i; }
                        tOut = Mathf.Min(tOut, t2);
                        miss = tIn > tOut;
                    }
                    if (miss || tOut < 0 || tIn > maxDistance) continue;
                    var normal = Vector3.zero;
                    normal[axis] = -Mathf.Sign(dir[axis]);
                    Vector3 p = origin + dir * tIn;
                    if (tIn < 0) hits.Add(new RaycastHit { collider = col, normal = -dir });
                    else hits.Add(new RaycastHit { collider = col, distance = tIn, normal = normal, point = Clamp(p, b.min, b.max) });
                }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        static Vector3 Clamp(Vector3 p, Vector3 min, Vector3 max) =>
            new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
    }
}
