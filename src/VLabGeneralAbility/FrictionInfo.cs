/*
 * Marks an object as rubbable, storing its entity id, its path and three callbacks that other code
 * invokes at the start, during and at the end of rubbing.
 */
using System;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 可被摩擦的物体：FrictionTouch 在它上面开始、持续、结束摩擦时回调 (摩擦者实体 Id, 摩擦者路径, 自己的路径)
    /// </summary>
    public class FrictionInfo : MonoBehaviour
    {
        internal ulong EntityId;
        internal string Path;
        internal Action<ulong, string, string> beginAction;
        internal Action<ulong, string, string> onAction;
        internal Action<ulong, string, string> endAction;

        public void InitFrictionInfo(ulong entityID, string path)
        {
            EntityId = entityID;
            Path = path;
        }

        /// <summary>
        /// 设置物体碰撞器是否有效：为触发器时摩擦物可穿过
        /// </summary>
        public void SetColliderTrigger(bool isOn)
        {
            // Only colliders on this object itself change, not those on its children.
            foreach (Collider collider in GetComponents<Collider>())
            {
                collider.isTrigger = isOn;
            }
        }

        /// <summary>
        /// Each setter replaces the previous callback rather than adding to it, and passing null
        /// clears it.
        /// </summary>
        public void SetOnBenginByFriction(Action<ulong, string, string> firction)
        {
            beginAction = firction;
        }

        public void SetOnByFriction(Action<ulong, string, string> firction)
        {
            onAction = firction;
        }

        public void SetOnEndByFriction(Action<ulong, string, string> firction)
        {
            endAction = firction;
        }
    }
}
