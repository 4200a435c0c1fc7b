/*
 * Registers collision infos for this entity's object and forwards enter, exit and stay callbacks
 * to them by id. Create builds a CColInfo for a path, registers it and initialises it with the
 * entity id and path, then returns its id, or int.MinValue after logging. Setters log an error for
 * an unknown id; WillDestroy ignores one silently.
 */
using System;
using System.Collections.Generic;
using ASETool;
using Autofac;
using UnityEngine;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class CColInfoAction : CommonAbilityBase,
                           IColInfoAction,
                           ISRBindEntity
    {
        /// <summary>
        /// Infos by their own id; entries are never removed, even by WillDestroy.
        /// </summary>
        private Dictionary<int, CColInfo> InfoList = new Dictionary<int, CColInfo>();

        /// <summary>
        /// 创建一个碰撞信息
        /// </summary>
        /// <param name="entityID">实体 Id</param>
        /// <param name="path">想要创建的图层</param> 
        /// <returns>碰撞信息 Id</returns>
        public int Create(ulong entityID, string path)
        {
            CColInfo col = new CColInfo(GO, path);

            // int.MinValue from the info means creation failed.
            if (col != null && col.GetID() != int.MinValue)
            {
                // Add throws on a duplicate id; the info is stored before Init runs.
                InfoList.Add(col.GetID(), col);
                col.Init(entityID, path);
                return col.GetID();
            }

            Debug.LogError("CColInfoAction error : create is error");
            return int.MinValue;
        }

        /// <summary>
        /// 设置碰撞委托
        /// </summary>
        /// <param name="id">碰撞信息 Id</param>
        /// <param name="act">Entity id,碰撞层和与碰撞发送者的层</param>
        public void SetEnterAction(int id, Action<ulong, string, string> act)
        {
            CColInfo col = GetInfo(id);

            if (col != null)
            {
                col.SetEnterAction(act);
            }
            else
            {
                Debug.LogError("CColInfoAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 设置碰撞委托
        /// </summary>
        /// <param name="id">碰撞信息 Id</param>
        /// <param name="act">Entity id,碰撞层和与碰撞发送者的层</param>
        public void SetExitAction(int id, Action<ulong, string, string> act)
        {
            CColInfo col = GetInfo(id);

            if (col != null)
            {
                col.SetExitAction(act);
            }
            else
            {
                Debug.LogError("CColInfoAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 有个奇怪的BUG，上次当掉时，由于暂时没想到什么好的办法让析构能被调用，所以只能手动将ColInfo与ColTouch析构
        /// </summary>
        public void WillDestroy(int id)
        {
            // Calls the info's teardown explicitly. The entry stays in InfoList, so the id still
            // resolves afterwards.
            CColInfo col = GetInfo(id);
            if(col != null)
            {
                col.WillDestroy();
            }
        }

        /// <summary>
        /// 设置碰撞委托
        /// </summary>
        /// <param name="id">碰撞信息 Id</param>
        /// <param name="act">Entity id,碰撞层和与碰撞发送者的层</param>
        public void SetStayAction(int id, Action<ulong, string, string> act)
        {
            CColInfo col = GetInfo(id);

            if (col != null)
            {
                col.SetStayAction(act);
            }
            else
            {
                Debug.LogError("CColInfoAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 通过 Id 获取碰撞信息
        /// </summary>
        private CColInfo GetInfo(int id)
        {
            // Returns null for an unknown id, so callers either log or do nothing.
            if (!InfoList.ContainsKey(id))
            {
                return null;
            }

            return InfoList[id];
        }
    }
}
