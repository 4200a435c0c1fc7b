/*
 * Registers each connection point with the shared manager on Awake and removes it on destroy, so
 * the manager lists only live points for plugs to search.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 接线柱上的导线连接点：登记在 LabObjectManager.jieXianZhuManager，记录接在其上的导线头
    /// </summary>
    public class DaoXianConnectPoint : MonoBehaviour
    {
        public bool effectEnable;
        public JieXianZhu mJieXianZhu;
        // 接在此点的导线头（由导线头自己加入、移除）
        public readonly List<DaoXianTou> connectedDaoXianTou = new List<DaoXianTou>();

        private void Awake()
        {
            LabObjectManager.jieXianZhuManager.Add(this);
        }

        private void OnDestroy()
        {
            LabObjectManager.jieXianZhuManager.Remove(this);
        }
    }
}
