/*
 * Marks an object as a proximity target and holds the callbacks that a CloseTouch runs when it
 * comes within range. Init adds the instance to a static list that CloseTouch scans every frame,
 * and OnDestroy removes it, so a target is detected only after Init. The distance test compares
 * the axis-aligned world bounds of the two colliders, not their exact shapes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 靠近感应的接收方：CloseTouch 的碰撞盒与自己的碰撞盒间距进入感应范围时回调 (靠近者实体 Id, 靠近者路径)
    /// </summary>
    public class CloseInfo : MonoBehaviour
    {
        /// <summary>
        /// 已初始化、仍存在的全部 CloseInfo
        /// </summary>
        internal static readonly List<CloseInfo> Live = new List<CloseInfo>();

        internal ulong EntityId;
        internal string Path;
        internal Action<ulong, string> beginAction;
        internal Action<ulong, string> onAction;
        internal Action<ulong, string> endAction;

        /// <summary>
        /// 感应范围（米），0 为接触
        /// </summary>
        private float distance;

        public void Init(ulong entityID, string path)
        {
            EntityId = entityID;
            Path = path;
            // Guards against duplicate entries when Init is called more than once.
            if (!Live.Contains(this))
            {
                Live.Add(this);
            }
        }

        /// <summary>
        /// 设置感应范围
        /// </summary>
        public void SetDistance(float distance)
        {
            this.distance = distance;
        }

        public void SetOnBeginByClose(Action<ulong, string> action)
        {
            beginAction = action;
        }

        public void SetOnByClose(Action<ulong, string> action)
        {
            onAction = action;
        }

        public void SetOnEndByClose(Action<ulong, string> action)
        {
            endAction = action;
        }

        /// <summary>
        /// collider 与自己的碰撞盒间距是否在感应范围内
        /// </summary>
        internal bool IsNear(Collider collider)
        {
            // Needs a Collider on this object. With a distance of 0, only touching or overlapping
            // bounds count as near.
            return Gap(GetComponent<Collider>().bounds, collider.bounds) <= distance;
        }

        /// <summary>
        /// 两个包围盒之间的最短距离，重叠时为 0
        /// </summary>
        internal static float Gap(Bounds a, Bounds b)
        {
            Vector3 d = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                // On each axis the separation is the positive one of the two opposing gaps, or 0
                // where the ranges overlap; e.g. a with x in [0,1] and b with x in [3,4],
                // overlapping in y and z, gives d = (2,0,0) and a gap of 2.
                d[i] = Mathf.Max(0, Mathf.Max(a.min[i] - b.max[i], b.min[i] - a.max[i]));
            }
            return d.magnitude;
        }

        private void OnDestroy()
        {
            Live.Remove(this);
        }
    }
}
