/*
 * Manages the proximity touches created on this entity's object, each stored under its own id. A
 * touch receives move notifications (begin, moving, end), callbacks for the start, middle and end
 * of proximity, and a rate. Creation registers the touch, initialises it and returns its id, or
 * int.MinValue after logging. Every other method looks up the id first; unknown ids are logged and
 * skipped, except in SetRate.
 */
using System;
using System.Collections.Generic;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class CCloseTouchAction : CommonAbilityBase,
                              ICloseTouchAction,
                              ISRBindEntity
    {
        /// <summary>
        /// Touches by id; nothing here removes them, so they live as long as this action.
        /// </summary>
        private Dictionary<int, CCloseTouch> TouchList = new Dictionary<int, CCloseTouch>();

        /// <summary>
        /// 创建一个感应 touch
        /// </summary>
        public int CreatCloseTouch(ulong entityID, string path)
        {
            CCloseTouch closeTouch = new CCloseTouch(GO, path);

            // int.MinValue from the touch signals that creation failed.
            if (closeTouch != null && closeTouch.GetID() != int.MinValue)
            {
                // Add throws on a duplicate id. Because the touch is stored before Init, it
                // remains registered even if Init throws.
                TouchList.Add(closeTouch.GetID(), closeTouch);
                closeTouch.Init(entityID, path);
                return closeTouch.GetID();
            }

            Debug.LogError("CCloseTouchAction error : create is error");
            return int.MinValue;
        }
        /// <summary>
        /// 开始移动了
        /// </summary>
        public void OnBeginMove(int id)
        {
            // The three move methods only forward the event to the touch.
            CCloseTouch closeTouch = GetTouch(id);

            if (closeTouch != null)
            {
                closeTouch.OnBeginMove();
            }
            else
            {
                Debug.LogError("CCloseTouchAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 结束移动了
        /// </summary>
        public void OnEndMove(int id)
        {
            CCloseTouch closeTouch = GetTouch(id);

            if (closeTouch != null)
            {
                closeTouch.OnEndMove();
            }
            else
            {
                Debug.LogError("CCloseTouchAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 移动中
        /// </summary>
        public void OnMoving(int id)
        {
            CCloseTouch closeTouch = GetTouch(id);

            if (closeTouch != null)
            {
                closeTouch.OnMoving();
            }
            else
            {
                Debug.LogError("CCloseTouchAction error : get touch is null form id");
            }
        }

        /// <summary>
        /// 设置开始感应的回调
        /// </summary>
        public void SetOnBeginClose(int id, Action<ulong, string> action)
        {
            CCloseTouch closeTouch = GetTouch(id);

            if (closeTouch != null)
            {
                // Forwards to the touch's SetOnBenginClose under that name.
                closeTouch.SetOnBenginClose(action);
            }
            else
            {
                Debug.LogError("CCloseTouchAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 设置感应回调
        /// </summary>
        public void SetOnClose(int id, Action<ulong, string> action)
        {
            CCloseTouch closeTouch = GetTouch(id);

            if (closeTouch != null)
            {
                closeTouch.SetOnClose(action);
            }
            else
            {
                Debug.LogError("CCloseTouchAction error : get touch is null form id");
            }
        }
        /// <summary>
        /// 设置结束感应回调
        /// </summary>
        public void SetOnEndClose(int id, Action<ulong, string> action)
        {
            CCloseTouch closeTouch = GetTouch(id);

            if (closeTouch != null)
            {
                closeTouch.SetOnEndClose(action);
            }
            else
            {
                Debug.LogError("CCloseTouchAction error : get touch is null form id");
            }
        }

        /// <summary>
        /// 设置移动距离加快比率
        /// </summary>
        public void SetRate(int id, float rate)
        {
            // 加快比率范围：1 - 10
            rate = Mathf.Clamp(rate, 1, 10);

            // After clamping (0.5 becomes 1, 25 becomes 10), an unknown id is ignored silently,
            // unlike in the other setters, which log an error.
            CCloseTouch closeTouch = GetTouch(id);

            if (closeTouch != null)
            {
                closeTouch.SetRate(rate);
            }
        }

        /// <summary>
        /// 通过 Id 获取一个 touch
        /// </summary>
        private CCloseTouch GetTouch(int id)
        {
            // Returns null for an unknown id, so callers can skip instead of throwing.
            if (!TouchList.ContainsKey(id))
            {
                return null;
            }

            return TouchList[id];
        }
    }
}
