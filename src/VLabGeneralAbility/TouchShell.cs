/*
 * Base for touch components on a copy of an object. MakeShell destroys the components listed in
 * removeCom and adds a kinematic Rigidbody. Unity needs that Rigidbody for trigger events, and
 * making it kinematic stops physics from moving the copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 触碰外壳（ColTouch、FrictionTouch 共用）：挂在源物体的副本上，副本只留碰撞器，作触发器用
    /// </summary>
    public abstract class TouchShell : MonoBehaviour
    {
        /// <summary>
        /// 副本上复制来的非碰撞器组件，初始化时删除
        /// </summary>
        public List<Component> removeCom = new List<Component>();

        internal ulong EntityId;
        internal string Path;

        /// <summary>
        /// 删除 removeCom 中的组件（副本成为看不见的触发器外壳），并加运动学刚体让触发器生效
        /// </summary>
        protected void MakeShell()
        {
            foreach (Component com in removeCom)
            {
                Destroy(com);
            }
            removeCom.Clear();
            gameObject.AddComponent<Rigidbody>().isKinematic = true;
        }
    }
}
