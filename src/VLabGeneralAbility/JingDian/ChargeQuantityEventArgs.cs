/*
 * Event payloads for static charge: one maps each trigger index to its charge, and the other
 * reports a single induction with the inducing object's instance id, the signed charge and the
 * near point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>电荷量改变：各 CTC 索引 → 电荷量</summary>
    public class ChargeQuantityEventArgs : EventArgs
    {
        public Dictionary<int, float> chargeQuantities;
    }

    /// <summary>CTC 被感应：施感物体实例ID、被感应的 CTC 索引、感应电荷量（带符号）、近端点</summary>
    public class InductChargeQuantityEventArgs : EventArgs
    {
        public int instanceId;
        public int index;
        public float inductionChargeQuantity;
        public Vector3 nearPoint;
    }
}
