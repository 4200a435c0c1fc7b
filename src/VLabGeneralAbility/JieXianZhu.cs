/*
 * Binding post component that links a DaoXianConnectPoint, a nut child that can be raised by
 * offset, and a coiled-wire child. The coiled wire is shown only while its display is on and at
 * least one wire end is connected. Whether the post can take connections depends on
 * IsConnectEnable together with a one-way "cannot link" flag. Init must run before the other
 * methods.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 接线柱：旋钮（可升起）、缠绕的导线、连接点；type 0 单个，1 左边，2 右边
    /// </summary>
    public class JieXianZhu : MonoBehaviour
    {
        public bool effectEnable;
        public bool isRisen { get; private set; }
        public Vector3 NutStartPos { get; set; }
        public Vector3 NutEndPos { get; set; }
        /// <summary>
        /// Read only in Init to compute NutEndPos, so it must be set before Init to change how far
        /// the nut rises.
        /// </summary>
        public Vector3 offset { get; set; } = new Vector3(0, 0.01f, 0);
        public bool IsShowWireColling { get; set; }
        // 可连接时高亮提示
        public bool IsCanLinkLit { get; private set; }

        private DaoXianConnectPoint _point;
        private Transform _nut;
        private Transform _coiling;
        private bool _connectEnable;
        private bool _canNotLink;

        public bool IsConnectEnable
        {
            get { return _connectEnable; }
            // Once SetLeapCanNotLink has run, the property stays false, whatever value is
            // assigned.
            set { _connectEnable = value && !_canNotLink; }
        }

        public void Init(DaoXianConnectPoint point, string xuanniuPath, string coilingPath, int type)
        {
            _point = point;
            // Gives the connect point a link back to this post.
            point.mJieXianZhu = this;
            _nut = FindUtility.FindChild(transform, xuanniuPath);
            _coiling = FindUtility.FindChild(transform, coilingPath);
            if (_nut != null)
            {
                NutStartPos = _nut.localPosition;
                // Both positions are in local space, taken from where the nut sits at Init.
                NutEndPos = NutStartPos + offset;
            }
            IsConnectEnable = true;
        }

        private void Update()
        {
            // 有导线接上时才显示缠绕的导线
            if (_coiling != null)
                _coiling.gameObject.SetActive(IsShowWireColling && _point != null && _point.connectedDaoXianTou.Count > 0);
        }

        public void DoNutRise(bool rise)
        {
            isRisen = rise;
            if (_nut != null)
                _nut.localPosition = rise ? NutEndPos : NutStartPos;
        }

        /// <summary>
        /// 0 隐藏接线柱，其它显示
        /// </summary>
        public void SetLeapShowState(int state)
        {
            // Includes inactive children. Only renderers are toggled, so colliders stay active,
            // and any non-zero state shows the post.
            foreach (var r in GetComponentsInChildren<Renderer>(true))
                r.enabled = state != 0;
        }

        public List<int> GetConnectedDaoXianTou()
        {
            // Returns instance ids of the connected wire ends, or an empty list when Init never
            // ran.
            return _point == null ? new List<int>() : _point.connectedDaoXianTou.Select(t => t.GetInstanceID()).ToList();
        }

        public void SetLeapCanNotLink()
        {
            _canNotLink = true;
            IsConnectEnable = false;
        }

        public void CircuitLeapSetCanLink(bool canLink)
        {
            // Computed once from IsConnectEnable at the time of the call, and not updated if that
            // value changes later.
            IsCanLinkLit = canLink && IsConnectEnable;
        }

        public bool SelfDestroy()
        {
            // Removes only this component, leaving the GameObject in place, and always returns
            // true.
            Destroy(this);
            return true;
        }

        public bool Remove()
        {
            if (_point != null)
                Destroy(_point.gameObject);
            return SelfDestroy();
        }
    }
}
