/*
 * Keeps several CFrictionTouch instances per GO in TouchList, keyed by the ID each one reports.
 * InitFriction rejects a negative time or Count, then builds, registers and initialises an
 * instance and returns its ID, with int.MinValue for every failure. SetFrictionMode and the
 * callback setters then look up that ID. The mode setter ignores an unknown ID without logging,
 * while the callback setters log an error.
 */
using System;
using UnityEngine;
using ASETool;
using System.Collections.Generic;
using SRInputInteractiveLib;

namespace IxroTix
{
    /// <summary>
    /// CFrictionTouchAction类说明：摩擦触碰
    /// </summary>
    [Autofac.RegisterAttribute(Singleton = false)]
    internal class CFrictionTouchAction : CommonAbilityBase, IFrictionTouchAction, ISRBindEntity
    {
        private Dictionary<int, CFrictionTouch> TouchList = new Dictionary<int, CFrictionTouch>();
        public int InitFriction(ulong entityID, string path, float time ,int Count)
        {
            // Zero passes this check, so a time of 0 or a Count of 0 is accepted. Only negatives
            // such as -1 return int.MinValue, and no error is logged for them.
            if(time<0 || Count < 0)
            {
                return int.MinValue;
            }
            CFrictionTouch work = new CFrictionTouch(this.GO, path);
            if (work == null || work.GetID() == int.MinValue)
            {
                Debug.LogError("CFrictionTouchAction error : create is error");
                return int.MinValue;
            }
            // Add runs before InitFriction, so an instance whose ID is already registered throws
            // here and is left uninitialised.
            TouchList.Add(work.GetID(), work);
            work.InitFriction(entityID, path, time, Count);
            return work.GetID();
        }

        //设置摩擦模式
        //mode:
        //0 - 通过按键触发
        //1 - 通过范围触发
        public void SetFrictionMode(int id,int mode)
        {
            // Any mode other than 0 or 1, such as 2, is dropped before the lookup, so an invalid
            // mode never reaches the instance.
            if(mode != 0 && mode != 1)
            {
                return;
            }
            CFrictionTouch touch = this.GetTouch(id);
            if (touch != null)
            {
                touch.SetFrictionMode(mode);
            }

        }

        public void SetOnBenginFriction(int id, Action<ulong, string, string> act)
        {
            CFrictionTouch touch = this.GetTouch(id);
            if (touch != null)
            {
                touch.SetOnBenginFriction(act);
            }
            else
            {
                Debug.LogError("CFrictionTouchAction error : get touch is null form id");
            }
        }
        public void SetOnEndFriction(int id, Action<ulong, string, string> act)
        {
            CFrictionTouch touch = this.GetTouch(id);
            if (touch != null)
            {
                touch.SetOnEndFriction(act);
            }
            else
            {
                Debug.LogError("CFrictionTouchAction error : get touch is null form id");
            }
        }
        public void SetOnFriction(int id, Action<ulong, string, string> act)
        {
            CFrictionTouch touch = this.GetTouch(id);
            if (touch != null)
            {
                touch.SetOnFriction(act);
            }
            else
            {
                Debug.LogError("CFrictionTouchAction error : get touch is null form id");
            }
        }

        private CFrictionTouch GetTouch(int id)
        {
            if (!TouchList.ContainsKey(id))
            {
                return null;
            }
            return TouchList[id];
        }
    }
}
