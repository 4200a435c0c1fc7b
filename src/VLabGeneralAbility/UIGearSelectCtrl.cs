/*
 * Turns a knob part to follow a scrollbar. InitPath validates the axis type, links the UI through
 * the base class, and records the part's starting rotation and angle range. OnScroll then sets the
 * rotation and reports it to two optional callbacks: a detailed rotate callback first, then the
 * select callback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 滑动满足时对应轮盘满足：滚动条进度 p 把旋钮转到本地角 minAngle + p·(maxAngle − minAngle)。
    /// rotateType：1 绕 x，2 绕 y，3 绕 z，4 绕 z 反向
    /// </summary>
    public class UIGearSelectCtrl : UIGearCtrlBase
    {
        private static readonly Vector3[] Axes = { Vector3.right, Vector3.up, Vector3.forward, Vector3.back };

        private string _rotatePath;
        private Vector3 _axis, _startEuler;
        private float _minAngle, _maxAngle, _lastAngle;
        private System.Action<Vector3> _selectAct;
        private ActionSix<string, string, Vector3, Vector3, float, bool> _rotateAct;

        public void InitPath(string uiPath, string scrollerPath, string rotatePath, int rotateType, float minAngle, float maxAngle, Dictionary<string, object> map)
        {
            if (rotateType < 1 || rotateType > Axes.Length)
            {
                Debug.LogError(string.Format("InitPath ERROR : rotateType = {0} 应为 1~4", rotateType));
                return;
            }
            if (!Link(uiPath, scrollerPath, rotatePath, map))
                return;
            _rotatePath = rotatePath;
            _axis = Axes[rotateType - 1];
            _startEuler = _part.localEulerAngles;
            // _lastAngle starts at minAngle, so the first reported step is measured from the start
            // of the range.
            _minAngle = _lastAngle = minAngle;
            _maxAngle = maxAngle;
        }

        public void SetUIGearSelectCallback(System.Action<Vector3> act)
        {
            _selectAct = act;
        }

        public void SetEntireRotateCallback(ActionSix<string, string, Vector3, Vector3, float, bool> act)
        {
            _rotateAct = act;
        }

        /// <summary>
        /// 转动回调：（旋钮路径，"drag"，本地欧拉角，这次转过的角，进度，是否聚焦）；之后选择回调得到本地欧拉角
        /// </summary>
        protected override void OnScroll(float process)
        {
            // Example: minAngle 0, maxAngle 90 and progress 0.5 give 45. With type 2 the part
            // turns to its start euler plus (0,45,0).
            float angle = _minAngle + process * (_maxAngle - _minAngle);
            _part.localEulerAngles = _startEuler + _axis * angle;
            // Reading the angles back gives Unity's normalised euler values, and both callbacks
            // receive those.
            Vector3 euler = _part.localEulerAngles;
            // The step is the signed change since the previous call. Example: going from 45 to 30
            // about axis up gives (0,-15,0).
            _rotateAct?.Invoke(_rotatePath, "drag", euler, _axis * (angle - _lastAngle), process, true);
            _lastAngle = angle;
            _selectAct?.Invoke(euler);
        }
    }
}
