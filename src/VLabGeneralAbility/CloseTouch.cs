/*
 * Each frame, compares this object's collider with every registered CloseInfo that belongs to
 * another entity, and keeps the ones currently near in a set. Coming into range fires begin and
 * then on for both sides. Staying in range fires on every frame, and leaving fires end once. The
 * set makes begin and end fire only on transitions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 靠近感应的发送方：每帧量自己与其他实体的 CloseInfo 的间距，进入、在内、离开感应范围时
    /// 回调 (对方实体 Id, 对方路径)，并让对方 CloseInfo 回调它自己的
    /// </summary>
    public class CloseTouch : MonoBehaviour
    {
        /// <summary>
        /// 移动距离加快比率（1 - 10），只记录
        /// </summary>
        public float Rate = 1;

        private ulong entityId;
        private string path;
        private readonly HashSet<CloseInfo> inside = new HashSet<CloseInfo>();
        private Action<ulong, string> beginAction;
        private Action<ulong, string> onAction;
        private Action<ulong, string> endAction;

        public void Init(ulong entityID, string path)
        {
            entityId = entityID;
            this.path = path;
        }

        public void SetOnBenginClose(Action<ulong, string> action)
        {
            beginAction = action;
        }

        public void SetOnClose(Action<ulong, string> action)
        {
            onAction = action;
        }

        public void SetOnEndClose(Action<ulong, string> action)
        {
            endAction = action;
        }

        public void SetRate(float rate)
        {
            Rate = rate;
        }

        private void Update()
        {
            Collider collider = GetComponent<Collider>();
            // Iterates over a copy, so the loop is unaffected if a callback changes the live list,
            // for example by calling Init on another CloseInfo.
            foreach (CloseInfo info in CloseInfo.Live.ToArray())
            {
                // Skips targets with the same entity ID, so parts of one entity never sense each
                // other.
                if (info.EntityId == entityId)
                {
                    continue;
                }
                if (info.IsNear(collider))
                {
                    // Add returns true only on the first frame in range, so begin runs once,
                    // before that frame's on callbacks.
                    if (inside.Add(info))
                    {
                        beginAction?.Invoke(info.EntityId, info.Path);
                        info.beginAction?.Invoke(entityId, path);
                    }
                    onAction?.Invoke(info.EntityId, info.Path);
                    info.onAction?.Invoke(entityId, path);
                }
                else if (inside.Remove(info))
                {
                    // Reached only when the target was in the set, so end fires once for each
                    // exit.
                    endAction?.Invoke(info.EntityId, info.Path);
                    info.endAction?.Invoke(entityId, path);
                }
            }
        }
    }
}
