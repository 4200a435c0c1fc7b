// Stand-in for UnityEngine.Physics: ray queries against the world bounds of the scene's box colliders
// (enabled, on active objects); a ray that starts inside a box does not hit it, as in Unity.
using System;

namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (var go in GameObject.s_All)
            {
                if (!go.activeInHierarchy) continue;
                foreach (var box in go.GetComponents<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    Bounds b = box.bounds;
                    float near = 0, far = float.MaxValue;
                    bool miss = false;
                    for (int i = 0; i < 3 && !miss; i++)
                    {
                        if (Math.Abs(d[i]) < 1e-8f) { miss = origin[i] < b.min[i] || origin[i] > b.max[i]; continue; }
                        float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                        miss = near > far;
                    }
                    if (miss || b.Contains(origin) || near > best) continue;
                    best = near;
                    hitInfo = new RaycastHit { collider = box, point = origin + d * near, distance = near };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
