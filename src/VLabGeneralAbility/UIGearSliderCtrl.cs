/*
 * Moves a part along one local axis to follow a scrollbar. InitPath validates the axis, links the
 * UI through the base class, and stores the range. OnScroll then sets that one coordinate and
 * notifies the optional position and progress callbacks, in that order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 控制轮盘转动，对应滑动条进度：滚动条进度 p 把部件沿 sliderType 轴（1 x，2 y，3 z）移到本地坐标 minpos + p·(maxpos − minpos)
    /// </summary>
    public class UIGearSliderCtrl : UIGearCtrlBase
    {
        private int _axis;
        private float _minpos, _maxpos;
        private System.Action<Vector3> _positionAct;
        private System.Action<float> _processAct;

        public void InitPath(string uiPath, string scrollerPath, string rotatePath, int sliderType, float minpos, float maxpos, Dictionary<string, object> map)
        {
            if (sliderType < 1 || sliderType > 3)
            {
                Debug.LogError(string.Format("InitPath ERROR : sliderType = {0} 应为 1~3", sliderType));
                return;
            }
            if (!Link(uiPath, scrollerPath, rotatePath, map))
                return;
            // Types 1 to 3 become component indexes 0 to 2.
            _axis = sliderType - 1;
            _minpos = minpos;
            _maxpos = maxpos;
        }

        public void SetUIGearSliderCallback(System.Action<Vector3> act)
        {
            _positionAct = act;
        }

        public void SetUIGearSliderProcessCallback(System.Action<float> act)
        {
            _processAct = act;
        }

        protected override void OnScroll(float process)
        {
            Vector3 pos = _part.localPosition;
            // Only the chosen coordinate changes. Example: type 2, range 0 to 0.2 and progress
            // 0.25 set y to 0.05 and keep x and z.
            pos[_axis] = _minpos + process * (_maxpos - _minpos);
            _part.localPosition = pos;
            _positionAct?.Invoke(pos);
            _processAct?.Invoke(process);
        }
    }
}
