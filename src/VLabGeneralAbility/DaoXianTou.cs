/*
 * Connects a wire plug to connection points. StartDetect unplugs the plug and starts a per-frame
 * search in Update for the nearest registered point within DetectRange. StopDetect then absorbs
 * into that hinted point if it is linkable and within DetectAbsorbRange, and otherwise reports
 * failure. DirectAbsorb skips the search. Absorbing reparents the plug under the point, snaps it
 * to the point's origin and adds it to the point's list; TryUnAbsorb undoes this and returns the
 * plug to the parent it had before absorbing.
 */
using System;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 导线头（插头）：探测时（如拖动中）每帧找最近的接线柱连接点——DetectRange 内提示，DetectAbsorbRange 内且接线柱可连接时可吸附；
    /// 停止探测时吸附到提示的连接点（挂到它下面，取它的位姿）并回调吸附，提示的点吸附不了则回调吸附失败。
    /// 开始探测时先脱开已吸附的点（拔下插头）。
    /// </summary>
    public class DaoXianTou : MonoBehaviour
    {
        public float DetectAbsorbRange { get; set; } = 0.05f;
        public float DetectRange { get; set; } = 0.1f;
        // 高亮开关
        public bool EffectActive { get; set; }

        private Action<DaoXianTou, DaoXianConnectPoint> onAbsorb, onUnAbsorb, onAbsorbFail;
        private bool detecting;
        private DaoXianConnectPoint hinted;
        private DaoXianConnectPoint absorbed;
        /// <summary>
        /// The parent before the last absorb; TryUnAbsorb restores it while keeping the world
        /// position.
        /// </summary>
        private Transform homeParent;

        public void SetAbsorbCallback(Action<DaoXianTou, DaoXianConnectPoint> callback)
        {
            onAbsorb = callback;
        }

        public void SetUnAbsorbCallback(Action<DaoXianTou, DaoXianConnectPoint> callback)
        {
            onUnAbsorb = callback;
        }

        public void SetAbsorbFailCallback(Action<DaoXianTou, DaoXianConnectPoint> callback)
        {
            onAbsorbFail = callback;
        }

        public bool DirectAbsorb(GameObject connectPointGO)
        {
            DaoXianConnectPoint point = connectPointGO.GetComponent<DaoXianConnectPoint>();
            // Fails without unplugging if the object has no connection point or its terminal
            // cannot connect; distance is not checked on this path.
            if (point == null || !CanLink(point))
                return false;
            // Detaches from any current point first, so the plug is listed on only one point.
            TryUnAbsorb();
            Absorb(point);
            return true;
        }

        public void TryUnAbsorb()
        {
            if (absorbed == null)
                return;
            DaoXianConnectPoint point = absorbed;
            point.connectedDaoXianTou.Remove(this);
            absorbed = null;
            transform.SetParent(homeParent, true);
            onUnAbsorb?.Invoke(this, point);
        }

        public void StartDetect()
        {
            TryUnAbsorb();
            detecting = true;
            hinted = null;
        }

        public void StopDetect()
        {
            // Ignores calls with no StartDetect before them, so no callback fires.
            if (!detecting)
                return;
            detecting = false;
            DaoXianConnectPoint point = hinted;
            hinted = null;
            if (point == null)
                return;
            // The hinted point was found within DetectRange (0.1 by default), but absorbing needs
            // the tighter DetectAbsorbRange (0.05 by default); e.g. a point 0.08 away is hinted
            // but fails.
            if (CanLink(point) && Vector3.Distance(transform.position, point.transform.position) <= DetectAbsorbRange)
                Absorb(point);
            else
                onAbsorbFail?.Invoke(this, point);
        }

        public void RefreshPosition()
        {
            if (absorbed == null)
                return;
            // As a child of the point, a zero local pose gives the plug the point's position and
            // rotation.
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
        }

        public void SetColliderSize(Vector3 center, Vector3 size)
        {
            BoxCollider box = GetComponent<BoxCollider>() ?? gameObject.AddComponent<BoxCollider>();
            box.center = center;
            box.size = size;
        }

        private void Update()
        {
            if (!detecting)
                return;
            // Cleared every frame, so the hint is dropped when no point is in range.
            hinted = null;
            // Starting at DetectRange means only points within range can be chosen; each closer
            // point replaces the previous one, which leaves the nearest.
            float best = DetectRange;
            foreach (Component c in LabObjectManager.jieXianZhuManager.GetAll())
            {
                float d = Vector3.Distance(transform.position, c.transform.position);
                if (d <= best)
                {
                    best = d;
                    hinted = (DaoXianConnectPoint)c;
                }
            }
        }

        private static bool CanLink(DaoXianConnectPoint point)
        {
            return point.mJieXianZhu != null && point.mJieXianZhu.IsConnectEnable;
        }

        private void Absorb(DaoXianConnectPoint point)
        {
            // Recorded before reparenting, so the original parent is remembered.
            homeParent = transform.parent;
            absorbed = point;
            transform.SetParent(point.transform, false);
            RefreshPosition();
            point.connectedDaoXianTou.Add(this);
            onAbsorb?.Invoke(this, point);
        }
    }
}
