/*
 * Manages collision touches on this entity's object by id. InitCollision creates a CColTouch for a
 * layer path, registers it, starts its collision and returns its id, or int.MinValue after
 * logging. SetColInfo then gives it the entity id and path it reports, and the enter, exit and
 * stay setters attach callbacks. ClearAllData and WillDestroy silently ignore unknown ids, while
 * the setters log them.
 */
using System;
using System.Collections.Generic;
using ASETool;
using Autofac;
using UnityEngine;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class CColTouchAction : CommonAbilityBase,
                            IColTouchAction,
                            ISRBindEntity
    {
        /// <summary>
        /// Touches by id; nothing in this class removes entries.
        /// </summary>
        private Dictionary<int, CColTouch> TouchList = new Dictionary<int, CColTouch>();

        /// <summary>
        /// 初始化碰撞
        /// </summary>
        /// <param name="path">层名</param>
        /// <returns>id</returns>
        public int InitCollision(string path)
        {
            CColTouch touch = new CColTouch(GO, path);

            // int.MinValue from the touch means creation failed.
            if (touch != null && touch.GetID() != int.MinValue)
            {
                // Add throws on a duplicate id; the touch is stored before InitCollision runs.
                TouchList.Add(touch.GetID(), touch);
                // Unlike the info and close actions, initialisation here takes no entity id;
                // SetColInfo supplies it later.
                touch.InitCollision();
                return touch.GetID();
            }

            Debug.LogError("CColTouchAction error : create is error");
            return int.MinValue;
        }

        /// <summary>
        /// 碰撞的 info 信息，碰撞自己的所在层和自己的路径
        /// </summary>
        /// <param name="id">碰撞Id</param>
        /// <param name="entityId">碰撞层</param>
        /// <param name="path">碰撞与碰撞自己所在的层</param>
        public void SetColInfo(int id, ulong entityId, string path)
        {
            CColTouch touch = GetTouch(id);

            if (touch != null)
            {
                touch.SetColInfo(entityId, path);
            }
            else
            {
                Debug.LogError("CColTouchAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 设置 碰撞的委托
        /// </summary>
        /// <param name="act">Entity id, 碰撞层， 与碰撞发送者所在的层</param>
        public void SetEnterAction(int id, Action<ulong, string, string> act)
        {
            CColTouch touch = GetTouch(id);

            if (touch != null)
            {
                touch.SetEnterAction(act);
            }
            else
            {
                Debug.LogError("CColTouchAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 设置 碰撞的委托
        /// </summary>
        /// <param name="act">Entity id, 碰撞层， 与碰撞发送者所在的层</param>
        public void SetExitAction(int id, Action<ulong, string, string> act)
        {
            CColTouch touch = GetTouch(id);

            if (touch != null)
            {
                touch.SetExitAction(act);
            }
            else
            {
                Debug.LogError("CColTouchAction error : get touch is null form id");
            }
        }

        /// <summary>
        /// 清除集合中的所有数据
        /// </summary>
        public void ClearAllData(int id)
        {
            // Clears the touch's own data, not TouchList, so the touch stays registered under its
            // id.
            CColTouch touch = GetTouch(id);
            if (touch != null)
            {
                touch.ClearAllData();
            }
        }

        /// <summary>
        /// 设置 碰撞的委托
        /// </summary>
        /// <param name="act">Entity id, 碰撞层， 与碰撞发送者所在的层</param>
        public void SetStayAction(int id, Action<ulong, string, string> act)
        {
            CColTouch touch = GetTouch(id);

            if (touch != null)
            {
                touch.SetStayAction(act);
            }
            else
            {
                Debug.LogError("CColTouchAction error : get touch is null form id");
            }
        }

        /// <summary>
        /// 有个奇怪的BUG，上次当掉时，由于暂时没想到什么好的办法让析构能被调用，所以只能手动将ColInfo与ColTouch析构
        /// </summary>
        public void WillDestroy(int id)
        {
            // Calls the touch's teardown explicitly; the entry stays in TouchList afterwards.
            CColTouch col = GetTouch(id);
            if(col != null)
            {
                col.WillDestroy();
            }
        }
        /// <summary>
        /// 通过 Id 获取一个 touch
        /// </summary>
        private CColTouch GetTouch(int id)
        {
            // Returns null for an unknown id, so callers can log or skip instead of throwing.
            if (!TouchList.ContainsKey(id))
            {
                return null;
            }

            return TouchList[id];
        }
    }
}
