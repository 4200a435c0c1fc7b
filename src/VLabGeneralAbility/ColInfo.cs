/*
 * Receives Unity trigger events on a touchable object and passes them to the registered callbacks,
 * but only when the other collider has a ColTouch on itself or a parent. Each callback gets the
 * toucher's entity ID and path, followed by this object's own path as set by Init.
 */
using System;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 可被触碰的物体：ColTouch 外壳进入、停留、离开时回调 (触碰者实体 Id, 触碰者路径, 自己的路径)
    /// </summary>
    public class ColInfo : MonoBehaviour
    {
        internal ulong EntityId;
        internal string Path;

        private Action<ulong, string, string> enterAction;
        private Action<ulong, string, string> stayAction;
        private Action<ulong, string, string> exitAction;

        public void Init(ulong entityId, string path)
        {
            EntityId = entityId;
            Path = path;
        }

        public void SetEnterAction(Action<ulong, string, string> act)
        {
            enterAction = act;
        }

        public void SetStayAction(Action<ulong, string, string> act)
        {
            stayAction = act;
        }

        public void SetExitAction(Action<ulong, string, string> act)
        {
            exitAction = act;
        }

        /// <summary>
        /// 析构不会被调用，所以手动清理
        /// </summary>
        public void WillDestroy()
        {
            // Because the callbacks are cleared first, trigger messages that arrive before the
            // deferred Destroy completes call nothing.
            enterAction = stayAction = exitAction = null;
            // Removes only this component and leaves the GameObject in place.
            Destroy(this);
        }

        private void OnTriggerEnter(Collider other)
        {
            Call(enterAction, other);
        }

        private void OnTriggerStay(Collider other)
        {
            Call(stayAction, other);
        }

        private void OnTriggerExit(Collider other)
        {
            Call(exitAction, other);
        }

        private void Call(Action<ulong, string, string> act, Collider other)
        {
            // Searching the parents lets the toucher's collider sit on a child of the ColTouch
            // object.
            ColTouch touch = other.GetComponentInParent<ColTouch>();
            if (touch != null && act != null)
            {
                act(touch.EntityId, touch.Path, Path);
            }
        }
    }
}
