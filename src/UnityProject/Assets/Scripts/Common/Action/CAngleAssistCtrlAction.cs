/*
 * Keeps a registry of angle-assist controllers created on the bound object GO, keyed by the ID
 * each controller reports, and forwards every later call to one of them by that ID. InitSetting
 * must run first, and it hands back the key the caller then passes to the setters and to
 * DrawAngle. Every forwarding method resolves its ID through GetItem. When the ID is unknown, the
 * method logs an error and returns without effect. Entries are only added, never removed, so the
 * cache lasts as long as this instance.
 */
using System.Collections.Generic;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CAngleAssistCtrlAction : CommonAbilityBase, IAngleAssistCtrlAction, ISRBindEntity
    {
        //缓存所有CangleAssistCtrl对象
        Dictionary<int, CAngleAssistCtrl> _cache = new Dictionary<int, CAngleAssistCtrl>();
        /// <summary>
        /// 创建脚本对象
        /// </summary>
        /// <param name="path"></param>
        /// <param name="type">1为平面角，2立体角</param>
        /// <returns></returns>
        public int InitSetting(string path, int type)
        {
            var angleAssist = new CAngleAssistCtrl(GO, path, type);
            // int.MinValue is the controller's failure marker: such a controller is not cached,
            // and the caller receives 0 instead of an ID.
            if (angleAssist != null && angleAssist.GetID() != int.MinValue)
            {
                // Dictionary.Add throws ArgumentException if a controller with the same ID is
                // already cached, so IDs must be unique within one instance.
                _cache.Add(angleAssist.GetID(), angleAssist);

                return angleAssist.GetID();
            }
            return 0;
        }

        public void SetLineType(int angleID, int linetype)
        {
            var unit = GetItem(angleID);
            if (unit != null)
            {
                unit.SetLineType(linetype);
                return;
            }
            // An unknown ID is only logged, not thrown, so the caller gets no signal beyond the
            // console.
            Debug.LogError(string.Format("SetLineType ERROR : 找不到对应脚本ID = {0}", angleID));

        }

        /// <summary>
        /// 绘制辅助标尺
        /// </summary>
        /// <param name="point">角的顶点坐标</param>
        /// <param name="startpoint">第一条线点</param>
        /// <param name="endpoint">另一条线点</param>
        public void DrawAngle(int angleID, Vector3 point, Vector3 startpoint, Vector3 endpoint,bool angle)
        {
            var unit = GetItem(angleID);
            if (unit != null)
            {
                // The final flag is passed through unchanged, and its effect is decided inside the
                // controller.
                unit.DrawAngle(point, startpoint, endpoint,angle);
                return;
            }
            Debug.LogError(string.Format("DrawAngle ERROR : 找不到对应脚本ID = {0}", angleID));

        }

        /// <summary>
        /// 是否展现窗口
        /// </summary>
        /// <param name="value"></param>
        public void SetUIStatus(int angleID, bool value)
        {
            var unit = GetItem(angleID);
            if (unit != null)
            {
                unit.SetUIStatus(value);
                return;
            }
            Debug.LogError(string.Format("SetUIStatus ERROR : 找不到对应脚本ID = {0}", angleID));

        }

        public void SetLineStatus(int angleID,bool startLine, bool endLine, bool angle)
        {
            var unit = GetItem(angleID);
            if (unit != null)
            {
                unit.SetLineStatus(startLine, endLine, angle);
                return;
            }
            Debug.LogError(string.Format("SetLineStatus ERROR : 找不到对应脚本ID = {0}", angleID));


        }

        public void SetLineWidth(int angleID, float value)
        {
            var unit = GetItem(angleID);
            if (unit != null)
            {
                unit.SetLineWidth(value);
                return;
            }
            Debug.LogError(string.Format("SetLineWidth ERROR : 找不到对应脚本ID = {0}", angleID));

        }

        public void SetAngleText(int angleID, string text, float fontSize,Color _color)
        {
            var unit = GetItem(angleID);
            if (unit != null)
            {
                unit.SetAngleText(text, fontSize,_color);
                return;
            }
            Debug.LogError(string.Format("SetAngleText ERROR : 找不到对应脚本ID = {0}", angleID));
        }




        /// <summary>
        /// 根据ID获取缓存对象
        /// </summary>
        /// <returns></returns>
        protected CAngleAssistCtrl GetItem(int AngleID)
        {
            // Starting from null makes the miss case explicit: TryGetValue leaves null here when
            // AngleID is absent, and every caller treats null as not found.
            CAngleAssistCtrl angleAssist = null;
            _cache.TryGetValue(AngleID, out angleAssist);

            return angleAssist;
        }

    }
}
