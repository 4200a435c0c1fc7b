/*
 * Keeps the proximity infos created on this entity's object in a table by id and routes distance
 * and callback settings to them. CreatCloseInfo builds a CCloseInfo for a path, registers it,
 * initialises it and returns its id, or int.MinValue after logging an error. Each setter looks up
 * the id first and logs an error if it is unknown.
 */
using System;
using System.Collections.Generic;
using ASETool;
using Autofac;
using UnityEngine;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class CCloseInfoAction : CommonAbilityBase,
                             ICloseInfoAction,
                             ISRBindEntity
    {
        /// <summary>
        /// Keyed by the id each CCloseInfo reports; no method here removes entries.
        /// </summary>
        private Dictionary<int, CCloseInfo> InfoList = new Dictionary<int, CCloseInfo>();

        /// <summary>
        /// 创建一个感应 Info
        /// </summary>
        /// <param name="entityID">对象 Id</param>
        /// <param name="path">图层 </param>
        /// <returns>返回 Info Id</returns>
        public int CreatCloseInfo(ulong entityID, string path)
        {
            CCloseInfo closeInfo = new CCloseInfo(GO, path);

            // int.MinValue marks a failed creation, both from CCloseInfo and from this method.
            if (closeInfo != null && closeInfo.GetID() != int.MinValue)
            {
                // Add throws if an info with the same id is already stored. Because the info is
                // registered before Init, it stays in the table even if Init throws.
                InfoList.Add(closeInfo.GetID(), closeInfo);
                closeInfo.Init(entityID, path);
                return closeInfo.GetID();
            }

            Debug.LogError("CCloseInfoAction error : create is error");
            return int.MinValue;
        }

        /// <summary>
        /// 设置感应范围
        /// </summary>
        public void SetDistance(int id, float distance)
        {
            // Distance is passed through without range checks.
            CCloseInfo closeInfo = GetInfo(id);

            if (closeInfo != null)
            {
                closeInfo.SetDistance(distance);
            }
            else
            {
                Debug.LogError("CCloseInfoAction error : get touch is null form id");
            }
        }

        /// <summary>
        /// 设置开始感应回调
        /// </summary>
        public void SetOnBeginByClose(int id, Action<ulong, string> action)
        {
            CCloseInfo closeInfo = GetInfo(id);

            if (closeInfo != null)
            {
                closeInfo.SetOnBeginByClose(action);
            }
            else
            {
                Debug.LogError("CCloseInfoAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 设置感应回调
        /// </summary>
        public void SetOnByClose(int id, Action<ulong, string> action)
        {
            CCloseInfo closeInfo = GetInfo(id);

            if (closeInfo != null)
            {
                closeInfo.SetOnByClose(action);
            }
            else
            {
                Debug.LogError("CCloseInfoAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 设置结束感应回调
        /// </summary>
        public void SetOnEndByClose(int id, Action<ulong, string> action)
        {
            CCloseInfo closeInfo = GetInfo(id);

            if (closeInfo != null)
            {
                closeInfo.SetOnEndByClose(action);
            }
            else
            {
                Debug.LogError("CCloseInfoAction error : get touch is null form id");
            }
        }

        /// <summary>
        /// 通过 Id 获取一个 info
        /// </summary>
        private CCloseInfo GetInfo(int id)
        {
            // Returns null for an unknown id, so callers log an error instead of throwing a
            // KeyNotFoundException.
            if (!InfoList.ContainsKey(id))
            {
                return null;
            }

            return InfoList[id];
        }
    }
}
