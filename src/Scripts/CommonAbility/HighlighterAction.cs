/*
 * Controls highlighting on two levels: a CHighligher on GO itself, reached through work, and any
 * number of sub-highlighters built for child paths. The sub-highlighters are kept in _high under
 * the id each one reports. The outer methods always act on the single GO highlighter. The Sub
 * methods and the overloads taking Highid look that id up and do nothing when it is unknown. Ids
 * come only from CreateSubHighlighter, so callers must keep the value it returns.
 */
using ASETool;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class HighlighterAction : CommonAbilityBase, IHighlighterAction
    {
        /// <summary>
        /// Created on first access, so highlighted and the outer methods need no setup call.
        /// </summary>
        CHighligher work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CHighligher(GO);
                }
                return _work;
            }
        }
		
        public bool highlighted
        {
            get
            {
                return work.Highlighted;
            }
        }


        /// <summary>
        /// Maps each id from GetID to its sub-highlighter; this class never removes entries.
        /// </summary>
        Dictionary<int, CHighligher> _high = new Dictionary<int, CHighligher>();

        //对最外层对象 颜色闪烁
        public void Flash(bool isOn, Color formColor, Color toColor, float time = 2f)
        {
            work.Flash(isOn, formColor, toColor, time);
        }

        //对最外层对象  设置颜色
        public void Highlight(bool isOn, Color color)
        {
            work.Highlight(isOn, color);
        }

        //对最外层对象  光照强度闪烁
        public void FlashTime(Color formColor, Color toColor, float time, float overTime)
        {
            work.FlashTime(formColor, toColor, time, overTime);
        }

        //更新最外层MESH
        public void UpdateVRTK_Mesh()
        {
            work.UpdateVRTK_Mesh();
        }

        //添加最外层不需要 渲染的子对象
        public void SetNonHighlighter(string childPath)
        {
            work.SetNonHighlighter(childPath);
        }

        #region 渲染内部零件变色
        //创建子组件所对应的对象
        public int CreateSubHighlighter(string path)
        {
            // This local work hides the work property, so the new sub-highlighter is separate from
            // the GO one.
            CHighligher work = new CHighligher(GO, path);
            if (work != null)
            {
                // Dictionary.Add throws ArgumentException if GetID returns an id that is already
                // stored, so two sub-highlighters with the same id cannot both be kept.
                _high.Add(work.GetID(), work);
                return work.GetID();
            }
            return 0;
        }

        //是否开启子组件变色功能
        public void SubHighlight(int Highid, bool isOn, Color color)
        {
            CHighligher item = GetSubHighLight(Highid);
            if (item != null)
            {
                item.Highlight(isOn, color);
            }
        }

        //子组件闪烁方式
        public void SubFlash(int Highid, bool isOn, Color formColor, Color toColor, float time = 2)
        {
            CHighligher item = GetSubHighLight(Highid);
            if (item != null)
            {
                item.Flash(isOn, formColor, toColor, time);
            }
        }

        //子组件闪烁方式
        public void SubFlashTime(int Highid, Color formColor, Color toColor, float time, float overTime)
        {
            CHighligher item = GetSubHighLight(Highid);
            if (item != null)
            {
                item.FlashTime(formColor, toColor, time, overTime);
            }
        }

        //更新子组件MESH
        public void UpdateVRTK_Mesh(int Highid)
        {
            CHighligher item = GetSubHighLight(Highid);
            if (item != null)
            {
                item.UpdateVRTK_Mesh();
            }
        }

        //某个子组件释放渲染
        public void SetNonHighlighter(int Highid, string childPath)
        {
            CHighligher item = GetSubHighLight(Highid);
            if (item != null)
            {
                item.SetNonHighlighter(childPath);
            }
        }
        /// <summary>
        /// TryGetValue leaves item null for an unknown ID, which makes every Sub call with such an
        /// id do nothing.
        /// </summary>
        protected CHighligher GetSubHighLight(int ID)
        {
            CHighligher item = null;
            _high.TryGetValue(ID, out item);
            return item;
        }
        #endregion

        private CHighligher _work = null;
        
    }
}
