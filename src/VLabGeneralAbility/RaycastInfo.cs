/*
 * Marks an object as a ray target. RaycastInspection finds the component above the collider it
 * hits and passes the hit point, and the stored entity id and path, to the callback set here.
 */
using System;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 射线目标：RaycastInspection 的射线打中本物体（或其子物体）的碰撞器时回调 (实体 Id, 路径, 世界坐标命中点)
    /// </summary>
    public class RaycastInfo : MonoBehaviour
    {
        internal int EntityId;
        internal string Path;

        private Action<int, string, Vector3> callback;

        public void Init(int entityId, string path)
        {
            EntityId = entityId;
            Path = path;
        }

        public void SetRaycastInfoCallback(Action<int, string, Vector3> act)
        {
            callback = act;
        }

        internal void OnHit(Vector3 point)
        {
            // With no callback set, a hit is silently ignored.
            callback?.Invoke(EntityId, Path, point);
        }
    }
}
