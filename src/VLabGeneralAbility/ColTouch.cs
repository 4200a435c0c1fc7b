/*
 * A touch shell that reports which ColInfo objects it touches. It derives from TouchShell, calls
 * its MakeShell from InitCollision and reuses its EntityId and Path fields. Trigger events are
 * filtered through a set of touched ColInfo objects. As a result, enter fires once per ColInfo
 * even when several of its colliders enter, stay fires only for ColInfo objects in the set, and
 * exit fires only for one that is still in the set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 碰撞外壳：记住正在碰到的 ColInfo，进入、停留、离开时回调 (对方实体 Id, 对方路径, 自己的路径)
    /// </summary>
    public class ColTouch : TouchShell
    {
        private readonly HashSet<ColInfo> touching = new HashSet<ColInfo>();

        private Action<ulong, string, string> enterAction;
        private Action<ulong, string, string> stayAction;
        private Action<ulong, string, string> exitAction;

        public void InitCollision()
        {
            MakeShell();
        }

        public void SetColInfo(ulong entityId, string path)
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
        /// 清空碰撞列队（不回调离开）
        /// </summary>
        public void ClearAllData()
        {
            // After clearing, stay callbacks stop until a new enter, and later exits of the
            // cleared objects fire nothing.
            touching.Clear();
        }

        /// <summary>
        /// 析构不会被调用，所以手动清理并删除外壳
        /// </summary>
        public void WillDestroy()
        {
            enterAction = stayAction = exitAction = null;
            // Destroys the whole shell GameObject, not just this component.
            Destroy(gameObject);
        }

        private void OnTriggerEnter(Collider other)
        {
            // The parent search lets the ColInfo sit above the collider that entered.
            ColInfo info = other.GetComponentInParent<ColInfo>();
            if (info != null && touching.Add(info))
            {
                enterAction?.Invoke(info.EntityId, info.Path, Path);
            }
        }

        private void OnTriggerStay(Collider other)
        {
            ColInfo info = other.GetComponentInParent<ColInfo>();
            if (info != null && touching.Contains(info))
            {
                stayAction?.Invoke(info.EntityId, info.Path, Path);
            }
        }

        private void OnTriggerExit(Collider other)
        {
            ColInfo info = other.GetComponentInParent<ColInfo>();
            if (info != null && touching.Remove(info))
            {
                exitAction?.Invoke(info.EntityId, info.Path, Path);
            }
        }
    }
}
