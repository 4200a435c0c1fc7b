/*
 * Casts a ray, a box or a sphere forward from a camera and turns the hits into entity IDs. All
 * three casts feed the same helper, ToEntityIDs. It sorts the hits by distance and drops hits
 * whose collider lacks the tag. It drops hits on the optional own transform, then looks upward
 * from each collider for an InteractionObj. Repeated IDs are dropped, so an object with several
 * colliders appears once.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility.ViewInteraction
{
    /// <summary>
    /// 视线交互：摄像机视线射线 / 盒 / 球向前检测，返回命中的实验室对象实体ID（由近到远，不重复）
    /// </summary>
    public static class ViewInteraction
    {
        public static List<ulong> ViewRayInteraction(Camera cam, float maxDist, string detectTag)
        {
            Transform t = cam.transform;
            // The ray version passes no own transform, so hits on the caller's own colliders are
            // kept.
            return ToEntityIDs(Physics.RaycastAll(new Ray(t.position, t.forward), maxDist), null, detectTag);
        }

        public static List<ulong> ViewBoxInteraction(Camera cam, Transform own, Vector3 centerOffset, Vector3 halfExtents, Quaternion orientation, float maxDistance, string detectTag)
        {
            Transform t = cam.transform;
            // The offset and the orientation are both in camera space. For example, centerOffset
            // (0, 0, 1) starts the box one unit ahead of the camera, and Quaternion.identity lines
            // the box up with the view.
            RaycastHit[] hits = Physics.BoxCastAll(t.position + t.rotation * centerOffset, halfExtents, t.forward, t.rotation * orientation, maxDistance);
            return ToEntityIDs(hits, own, detectTag);
        }

        public static List<ulong> ViewSphereInteraction(Camera cam, Transform own, Vector3 centerOffset, float radius, float maxDistance, string detectTag)
        {
            Transform t = cam.transform;
            return ToEntityIDs(Physics.SphereCastAll(t.position + t.rotation * centerOffset, radius, t.forward, maxDistance), own, detectTag);
        }

        private static List<ulong> ToEntityIDs(RaycastHit[] hits, Transform own, string detectTag)
        {
            // An empty or null tag turns off the tag filter. The tag is read from the collider's
            // own object, while the InteractionObj may sit on a parent. IsChildOf is also true for
            // own itself, so own and everything under it are skipped.
            return hits.OrderBy(h => h.distance)
                .Where(h => string.IsNullOrEmpty(detectTag) || h.collider.tag == detectTag)
                .Where(h => own == null || !h.transform.IsChildOf(own))
                .Select(h => h.collider.GetComponentInParent<InteractionObj>())
                .Where(obj => obj != null)
                .Select(obj => obj.EntityID)
                .Distinct().ToList();
        }
    }
}
