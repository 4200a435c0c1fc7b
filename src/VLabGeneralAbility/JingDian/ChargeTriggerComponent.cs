/*
 * Holds per-trigger charge state for the static-electricity components. Each instance adds itself
 * to the shared All list in Awake and removes itself in OnDestroy, so the list follows live
 * triggers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 静电机制组件（CTC）：挂在带触发碰撞器的子物体上，保存电荷（带符号：负电为负）与各开关
    /// </summary>
    public class ChargeTriggerComponent : MonoBehaviour
    {
        internal static readonly List<ChargeTriggerComponent> All = new List<ChargeTriggerComponent>();

        internal BaseChargeComponent owner;
        internal int index;
        internal Collider col;
        internal float charge;
        internal float maxCharge = BaseChargeComponent.DefaultMaxCharge;
        internal float onceRub = BaseChargeComponent.DefaultOnceRub;
        /// <summary>
        /// rubMatch starts at -1. chargeType decides Sign: 1 means positive, and any other value
        /// means negative.
        /// </summary>
        internal int chargeType, side, rubMatch = -1;
        internal bool addRigidbody, beInduct = true, transfer, inductForOthers = true, independence, grounded, rub = true;
        /// <summary>施感 CTC → 感应电荷（带符号）</summary>
        internal readonly Dictionary<ChargeTriggerComponent, float> induced = new Dictionary<ChargeTriggerComponent, float>();
        /// <summary>正在接触的 CTC → 上一帧的相对位置、尚未计成一次摩擦的相对移动距离</summary>
        internal readonly Dictionary<ChargeTriggerComponent, Vector3> contactRel = new Dictionary<ChargeTriggerComponent, Vector3>();
        internal readonly Dictionary<ChargeTriggerComponent, float> contactMoved = new Dictionary<ChargeTriggerComponent, float>();

        /// <summary>
        /// Gives the charge magnitude whatever its sign; Sign comes from chargeType, not from the
        /// stored charge.
        /// </summary>
        internal float Quantity => Mathf.Abs(charge);
        internal float Sign => chargeType == 1 ? 1f : -1f;

        private void Awake() => All.Add(this);
        private void OnDestroy() => All.Remove(this);
    }
}
