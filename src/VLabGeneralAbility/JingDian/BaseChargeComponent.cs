/*
 * Per lab object, owns a set of charge trigger components (CTCs), each a trigger collider with its
 * own charge and flags, keyed by an index starting at 1. Every frame, Evaluate pairs each of its
 * own CTCs with every CTC of other objects in ChargeTriggerComponent.All. Overlapping bounds count
 * as contact, which leads to rubbing and charge transfer. Otherwise induction is checked within
 * InductRange. When charges change, Spread averages them over the shared pool (defined by Spreads
 * and by combined CTCs). Notify raises the charge event only when some quantity differs from the
 * last one reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 静电组件（挂在实验物体根上）：管理其 CTC，每帧处理摩擦起电、接触转移、静电感应与接地
    /// </summary>
    public abstract class BaseChargeComponent : MonoBehaviour
    {
        public const float DefaultMaxCharge = 100f;
        public const float DefaultOnceRub = 1f;
        /// <summary>接触中相对移动这么远算一次摩擦</summary>
        public const float StrokeLength = 0.1f;
        /// <summary>两 CTC 碰撞体相距不超过此距离（未接触）时发生感应</summary>
        public const float InductRange = 0.5f;

        /// <summary>
        /// Index → CTC. Indices are never reused, and 0 from AddChargeTriggerComponent means the
        /// path was not found.
        /// </summary>
        private readonly Dictionary<int, ChargeTriggerComponent> _ctcs = new Dictionary<int, ChargeTriggerComponent>();
        private readonly HashSet<int> _ignoreTypes = new HashSet<int>();
        private readonly HashSet<int> _ignoreIds = new HashSet<int>();
        /// <summary>
        /// Instance ids of other objects' CTCs that share this object's charge pool.
        /// </summary>
        private readonly HashSet<int> _combined = new HashSet<int>();
        /// <summary>
        /// Snapshot of the last reported quantities, which Notify compares against to decide
        /// whether to fire.
        /// </summary>
        private Dictionary<int, float> _reported = new Dictionary<int, float>();
        private int _nextIndex = 1;
        private event EventHandler<ChargeQuantityEventArgs> _chargeChanged;
        private event EventHandler<InductChargeQuantityEventArgs> _induct;

        protected abstract bool Spreads { get; }
        public int LabObjType { get; set; }
        public bool IsHeld { get; private set; }

        public int AddChargeTriggerComponent(string path) => AddChargeTriggerComponent(path, true, true, 0);

        public int AddChargeTriggerComponent(string path, bool addRigidbody, bool chargeTransfer, int chargeType)
        {
            Transform t = FindUtility.FindChild(transform, path);
            if (t == null)
            {
                Debug.LogError("BaseChargeComponent: no child at " + path);
                return 0;
            }
            var ctc = t.gameObject.AddComponent<ChargeTriggerComponent>();
            ctc.owner = this;
            ctc.index = _nextIndex++;
            ctc.col = t.GetComponent<Collider>();
            // Adds a BoxCollider when the child has none, and always switches the collider to a
            // trigger.
            if (ctc.col == null)
                ctc.col = t.gameObject.AddComponent<BoxCollider>();
            ctc.col.isTrigger = true;
            ctc.transfer = chargeTransfer;
            ctc.chargeType = chargeType;
            _ctcs[ctc.index] = ctc;
            // Applies the rigidbody option through the same code used for later toggles.
            Enable_CTC_AddRigidbody(ctc.index, addRigidbody);
            return ctc.index;
        }

        public bool RemoveChargeTriggerComponent(int index)
        {
            ChargeTriggerComponent c = Ctc(index);
            if (c == null)
                return false;
            _ctcs.Remove(index);
            Destroy(c);
            // Removing the CTC changes the snapshot size, so Notify reports the new set.
            Notify();
            return true;
        }

        public bool Enable_CTC_AddRigidbody(int index, bool enable) => Set(index, c =>
        {
            c.addRigidbody = enable;
            Rigidbody body = c.GetComponent<Rigidbody>();
            if (enable && body == null)
            {
                body = c.gameObject.AddComponent<Rigidbody>();
                // Kinematic and without gravity, so the added body does not move the object.
                body.isKinematic = true;
                body.useGravity = false;
            }
            else if (!enable && body != null)
                Destroy(body);
        });

        public bool Enable_CTC_BeInductByOthers(int index, bool enable) => Set(index, c => c.beInduct = enable);
        public bool Enable_CTC_ChargeTransfer(int index, bool enable) => Set(index, c => c.transfer = enable);
        public bool Enable_CTC_InductForOthers(int index, bool enable) => Set(index, c => c.inductForOthers = enable);
        public bool Enable_CTC_Independence(int index, bool enable) => Set(index, c => c.independence = enable);
        public bool Enable_CTC_Grounded(int index, bool enable) => Set(index, c => c.grounded = enable);
        public bool Enable_CTC_Rub(int index, bool enable) => Set(index, c => c.rub = enable);

        /// <summary>
        /// Returns -1 for an unknown index.
        /// </summary>
        public float Get_CTC_ChargeQuantity(int index) => Ctc(index) == null ? -1f : Ctc(index).Quantity;

        public float Set_CTC_ChargeQuantity(int index, float chargeQuantity)
        {
            // Spreads right away. Example: on a conductor with two pooled CTCs, setting one to 4
            // (positive sign) while the other holds 0 leaves both at 2.
            Set(index, c => c.charge = c.Sign * chargeQuantity);
            Spread();
            Notify();
            // Returns the requested value even when the index does not exist.
            return chargeQuantity;
        }

        public float Set_CTC_MaxChargeQuantity(int index, float maxChargeQuantity)
        {
            Set(index, c => c.maxCharge = maxChargeQuantity);
            return maxChargeQuantity;
        }

        /// <summary>0 负电，1 正电</summary>
        public void Set_CTC_ChargeType(int index, int chargeTypeEnum)
        {
            // Keeps the magnitude and applies the sign of the new type.
            Set(index, c => { c.chargeType = chargeTypeEnum; c.charge = c.Sign * c.Quantity; });
            Notify();
        }

        /// <summary>0 Front（近端为靠近施感体的一面），1 Back（远端）</summary>
        public void Set_CTC_Side(int index, int sideEnum) => Set(index, c => c.side = sideEnum);
        public void Set_CTC_RubMatchLabObjType(int index, int labObjTypeEnum) => Set(index, c => c.rubMatch = labObjTypeEnum);
        public void Set_CTC_OnceRubProduceChargeQuantity(int index, float chargeQuantity) => Set(index, c => c.onceRub = chargeQuantity);

        /// <summary>自身（非感应）电荷量之和</summary>
        public float GetChargeQuantity() => _ctcs.Values.Sum(c => c.Quantity);
        /// <summary>
        /// Only a positive sum counts as charged.
        /// </summary>
        public bool HasCharge() => GetChargeQuantity() > 0;

        public void ClearCharge()
        {
            foreach (var c in _ctcs.Values)
            {
                c.charge = 0;
                c.induced.Clear();
            }
            Notify();
        }

        public void OnLabObjBeginDrag() => IsHeld = true;

        /// <summary>放下后立即重新判断接触与感应</summary>
        public void OnLabObjEndDrag()
        {
            IsHeld = false;
            // Re-evaluates at once instead of waiting for the next Update.
            Evaluate();
        }

        public void RegisterChargeQuantityCallback(EventHandler<ChargeQuantityEventArgs> callback) => _chargeChanged += callback;
        public void UnregisterChargeQuantityCallback(EventHandler<ChargeQuantityEventArgs> callback) => _chargeChanged -= callback;
        public void RegisterInductChargeQuantityCallback(EventHandler<InductChargeQuantityEventArgs> callback) => _induct += callback;
        public void UnregisterInductChargeQuantityCallback(EventHandler<InductChargeQuantityEventArgs> callback) => _induct -= callback;

        public void AddIgnoreInductObjType(int objType) => _ignoreTypes.Add(objType);
        public void RemoveIgnoreInductObjType(int objType) => _ignoreTypes.Remove(objType);
        public void RemoveAllIgnoreInductObjTypes() => _ignoreTypes.Clear();

        public int Get_CTC_InstanceID(int index) => Ctc(index) == null ? -1 : Ctc(index).GetInstanceID();

        public void AddIgnoreInductCTCInstanceID(int instanceId) => _ignoreIds.Add(instanceId);
        public void RemoveIgnoreInductCTCInstanceID(int instanceId) => _ignoreIds.Remove(instanceId);
        public void RemoveAllIgnoreInductCTCInstanceIDs() => _ignoreIds.Clear();

        /// <summary>实例ID为 id 的 CTC 与本物体共用电荷池，直到 RemoveCombine_CTC</summary>
        public void Combine_CTC(int instanceId)
        {
            _combined.Add(instanceId);
            Spread();
            Notify();
        }

        public void RemoveCombine_CTC(int instanceId) => _combined.Remove(instanceId);

        /// <summary>
        /// A destroyed component counts as missing.
        /// </summary>
        private ChargeTriggerComponent Ctc(int index) => _ctcs.TryGetValue(index, out var c) && c != null ? c : null;

        private bool Set(int index, Action<ChargeTriggerComponent> set)
        {
            ChargeTriggerComponent c = Ctc(index);
            if (c != null)
                set(c);
            return c != null;
        }

        private void Update() => Evaluate();

        private void Evaluate()
        {
            bool changed = false;
            foreach (var a in _ctcs.Values.Where(c => c != null && c.col != null).ToList())
            {
                // Only CTCs of other objects with enabled colliders are considered, so an object's
                // own CTCs never act on each other.
                foreach (var b in ChargeTriggerComponent.All.Where(c => c != null && c.owner != this && c.col != null && c.col.enabled).ToList())
                {
                    // Contact means overlapping axis-aligned bounds, not exact collider contact.
                    bool touching = a.col.bounds.Intersects(b.col.bounds);
                    if (touching)
                        changed |= Touch(a, b);
                    else
                        a.contactRel.Remove(b);
                    // Also runs while touching, so induction that was in place can be cleared.
                    changed |= Induce(a, b, touching);
                }
                // Drops induced entries whose inducer was destroyed.
                foreach (var gone in a.induced.Keys.Where(k => k == null).ToList())
                    a.induced.Remove(gone);
            }
            // Spreads at most once per frame. Notify runs every frame, but it fires only when
            // something differs.
            if (changed)
                Spread();
            Notify();
        }

        /// <summary>接触：摩擦起电（同类物体摩擦不起电）与电荷转移</summary>
        private bool Touch(ChargeTriggerComponent a, ChargeTriggerComponent b)
        {
            bool changed = false;
            Vector3 rel = a.transform.position - b.transform.position;
            if (a.contactRel.TryGetValue(b, out Vector3 last))
            {
                // Movement builds up across frames. Example: with StrokeLength 0.1, an accumulated
                // 0.25 gives two strokes and carries 0.05 over.
                float moved = (rel - last).magnitude + (a.contactMoved.TryGetValue(b, out float d) ? d : 0);
                for (; moved >= StrokeLength; moved -= StrokeLength)
                {
                    // A stroke charges a only if rubbing is on, the other object's type equals
                    // rubMatch, and that type differs from this object's own type.
                    if (a.rub && b.owner.LabObjType == a.rubMatch && b.owner.LabObjType != LabObjType)
                    {
                        // Adds onceRub per stroke, capped at maxCharge, and keeps the current
                        // sign.
                        a.charge = a.Sign * Mathf.Min(a.maxCharge, a.Quantity + a.onceRub);
                        changed = true;
                    }
                }
                a.contactMoved[b] = moved;
            }
            else
                a.contactMoved[b] = 0;
            a.contactRel[b] = rel;
            // Both sides must allow transfer. Charges over the union of both pools are averaged,
            // and b's owner is notified because its charges changed.
            if (a.transfer && b.transfer && Equalize(PoolFor(a).Union(b.owner.PoolFor(b)).ToList()))
            {
                b.owner.Notify();
                changed = true;
            }
            return changed;
        }

        /// <summary>静电感应：近端得到与施感电荷异号的感应电荷；施感体离开后，接地的 CTC 留下该电荷</summary>
        private bool Induce(ChargeTriggerComponent a, ChargeTriggerComponent b, bool touching)
        {
            // Finds the point on b closest to a's centre, then the point on a closest to that one.
            // The distance between them estimates the gap.
            Vector3 bPoint = b.col.ClosestPoint(a.col.bounds.center);
            Vector3 near = a.col.ClosestPoint(bPoint);
            bool inducing = !touching && a.beInduct && b.inductForOthers && b.charge != 0
                && !_ignoreTypes.Contains(b.owner.LabObjType) && !_ignoreIds.Contains(b.GetInstanceID())
                && Vector3.Distance(near, bPoint) <= InductRange;
            // Back side mirrors the near point through a's bounds centre. Example: centre (0,0,0)
            // and near point (0.2,0,0) give (-0.2,0,0).
            if (a.side == 1)
                near = 2 * a.col.bounds.center - near;
            if (inducing)
            {
                // The induced amount is opposite to the inducer's charge. An unchanged amount
                // sends no new event.
                float amount = -b.charge;
                if (a.induced.TryGetValue(b, out float old) && old == amount)
                    return false;
                a.induced[b] = amount;
                _induct?.Invoke(this, new InductChargeQuantityEventArgs { instanceId = b.GetInstanceID(), index = a.index, inductionChargeQuantity = amount, nearPoint = near });
                // Induced charge is not a change to a's own charge, so no Spread is asked for.
                return false;
            }
            if (!a.induced.TryGetValue(b, out float left))
                return false;
            a.induced.Remove(b);
            if (a.grounded)
            {
                // When grounded, the induced charge stays behind as real charge. Its sign sets the
                // type, and zero leaves the type unchanged.
                a.charge += left;
                a.chargeType = a.charge > 0 ? 1 : a.charge < 0 ? 0 : a.chargeType;
            }
            // An amount of zero tells listeners that this induction has ended.
            _induct?.Invoke(this, new InductChargeQuantityEventArgs { instanceId = b.GetInstanceID(), index = a.index, inductionChargeQuantity = 0, nearPoint = near });
            // Only a grounded CTC's own charge changed, so only then does Evaluate spread.
            return a.grounded;
        }

        /// <summary>与 c 共用电荷的 CTC：导体为全部非独立 CTC，绝缘体只有 c 本身；再加上合并进来的 CTC</summary>
        private IEnumerable<ChargeTriggerComponent> PoolFor(ChargeTriggerComponent c) =>
            c.independence ? new[] { c } : (Spreads ? _ctcs.Values.Where(x => x != null && !x.independence) : new[] { c }).Union(Combined());

        private IEnumerable<ChargeTriggerComponent> Combined() =>
            ChargeTriggerComponent.All.Where(x => x != null && _combined.Contains(x.GetInstanceID()));

        private void Spread()
        {
            // Conductors pool their non-independent CTCs. Insulators pool all of their CTCs only
            // when something is combined, and otherwise nothing. Combined CTCs are added in both
            // cases.
            var pool = (Spreads ? _ctcs.Values.Where(x => x != null && !x.independence) : Combined().Any() ? _ctcs.Values : Enumerable.Empty<ChargeTriggerComponent>())
                .Union(Combined()).ToList();
            if (Equalize(pool))
                foreach (var other in pool.Select(x => x.owner).Where(o => o != this).Distinct())
                    other.Notify();
        }

        private static bool Equalize(List<ChargeTriggerComponent> pool)
        {
            // Fewer than two members means there is nothing to average.
            if (pool.Count < 2)
                return false;
            // Example: 3 and -1 average to 1, so both become 1 with type positive.
            float each = pool.Sum(c => c.charge) / pool.Count;
            // Within the tolerance the pool counts as already equal, so no change is reported.
            if (pool.All(c => Mathf.Abs(c.charge - each) < 1e-5f))
                return false;
            foreach (var c in pool)
            {
                c.charge = each;
                // An average of zero keeps each CTC's type.
                c.chargeType = each > 0 ? 1 : each < 0 ? 0 : c.chargeType;
            }
            return true;
        }

        /// <summary>各 CTC 电荷量有变化时通知</summary>
        private void Notify()
        {
            var now = _ctcs.Where(p => p.Value != null).ToDictionary(p => p.Key, p => p.Value.Quantity);
            // Same count and exactly equal values for every index means there is nothing new to
            // report.
            if (now.Count == _reported.Count && now.All(p => _reported.TryGetValue(p.Key, out float v) && v == p.Value))
                return;
            _reported = now;
            // Listeners get a copy, so changing it cannot alter the stored snapshot.
            _chargeChanged?.Invoke(this, new ChargeQuantityEventArgs { chargeQuantities = new Dictionary<int, float>(now) });
        }
    }
}
