/*
 * Keeps several CFrictionInfo instances per GO in InfoList, keyed by the ID each one reports.
 * CreateFrictionInfo builds one from a path, registers it, initialises it with the entity ID and
 * path, and returns its ID, or 0 on failure. SetColliderTrigger and the three friction callback
 * setters then take that ID, and they log an error instead of acting when the ID is unknown.
 */
using System;
using UnityEngine;
using ASETool;
using System.Collections.Generic;
using SRInputInteractiveLib;

namespace IxroTix
{
    /// <summary>
    /// CFrictionInfoAction类说明：摩擦力信息
    /// </summary>
    [Autofac.RegisterAttribute(Singleton = false)]
    internal class CFrictionInfoAction : CommonAbilityBase, IFrictionInfoAction, ISRBindEntity
    {
        private Dictionary<int, CFrictionInfo> InfoList = new Dictionary<int, CFrictionInfo>();
       
        public int CreateFrictionInfo(ulong entityID,string path)
        {
            CFrictionInfo work = new CFrictionInfo(GO, path);
            if (work == null || work.GetID() == int.MinValue)
            {
                Debug.LogError("CFrictionInfoAction error : create is error");
                // Failure returns 0 here, not the int.MinValue that marked it, so callers must
                // treat 0 as the failure value. A later lookup with 0 finds nothing unless some
                // instance actually reported 0 as its ID.
                return 0;
            }
            // Registration comes before InitFrictionInfo, so a duplicate ID throws from Add and
            // the new instance is never initialised.
            InfoList.Add(work.GetID(), work);
            work.InitFrictionInfo(entityID, path);
            return work.GetID();
        }

        //设置物体碰撞器是否有效
        public void SetColliderTrigger(int id, bool isOn)
        {
            CFrictionInfo touch = this.GetInfo(id);
            if (touch != null)
            {
                touch.SetColliderTrigger(isOn);
            }
            else
            {
                Debug.LogError("CFrictionInfoAction error : get touch is null form id");
            }
        }

        /// <summary>
        /// The three callback setters differ only in which CFrictionInfo hook receives the
        /// callback; each passes it on unchanged.
        /// </summary>
        public void SetOnBenginByFriction(int id, Action<ulong, string, string> act)
        {
            CFrictionInfo touch = this.GetInfo(id);
            if (touch != null)
            {
                touch.SetOnBenginByFriction(act);
            }
            else
            {
                Debug.LogError("CFrictionInfoAction error : get touch is null form id");
            }
        }
        public void SetOnByFriction(int id, Action<ulong, string, string> act)
        {
            CFrictionInfo touch = this.GetInfo(id);
            if (touch != null)
            {
                touch.SetOnByFriction(act);
            }
            else
            {
                Debug.LogError("CFrictionInfoAction error : get touch is null form id");
            }
        }
        public void SetOnEndByFriction(int id, Action<ulong, string, string> act)
        {
            CFrictionInfo touch = this.GetInfo(id);
            if (touch != null)
            {
                touch.SetOnEndByFriction(act);
            }
            else
            {
                Debug.LogError("CFrictionInfoAction error : get touch is null form id");
            }
        }
        private CFrictionInfo GetInfo(int id)
        {
            if (!InfoList.ContainsKey(id))
            {
                return null;
            }
            return InfoList[id];
        }
    }
}
