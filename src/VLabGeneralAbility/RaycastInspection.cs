/*
 * Casts one ray against one physics layer. If the first collider hit has a RaycastInfo on itself
 * or a parent, its id, path and hit point are sent first to this object's action and then to the
 * target's own callback.
 */
using System;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 射线检测：沿给定射线找第一个碰撞器，它属于某个 RaycastInfo 时通知双方 (实体 Id, 路径, 命中点)
    /// </summary>
    public class RaycastInspection : MonoBehaviour
    {
        private Action<int, string, Vector3> inspectionAction;

        public void SetInspectionAction(Action<int, string, Vector3> act)
        {
            inspectionAction = act;
        }

        /// <param name="layer">层号 0..31</param>
        public void RaycastTest(Vector3 origin, Vector3 direction, float maxDistance, int layer)
        {
            RaycastHit hit;
            // The direction is normalised, so maxDistance is a world-space length. The mask holds
            // only the given layer, so colliders on other layers never block the ray.
            if (!Physics.Raycast(origin, direction.normalized, out hit, maxDistance, 1 << layer))
                return;
            // The lookup climbs from the hit collider, so a target's child colliders report the
            // nearest RaycastInfo above them. A hit with no such ancestor notifies no one.
            RaycastInfo info = hit.collider.GetComponentInParent<RaycastInfo>();
            if (info == null)
                return;
            inspectionAction?.Invoke(info.EntityId, info.Path, hit.point);
            info.OnHit(hit.point);
        }
    }
}
