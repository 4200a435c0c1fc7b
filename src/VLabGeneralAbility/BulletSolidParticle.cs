/*
 * Watches one child collider and, while switched on, checks every frame whether its bounds overlap
 * the bounds of any Bullet physics region. It calls the into callback on the frame the collider
 * enters and the exit callback on the frame it leaves, passing the stored id both times.
 * InitColliderPath has to find a collider first, and SetSystemStatus both turns the checking on or
 * off and enables or disables the collider's Bullet body.
 */
using System;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 悬浮固体粒子：检测子物体的碰撞体进出 Bullet 粒子物理区域，进入、离开时各通知一次
    /// </summary>
    public class BulletSolidParticle : MonoBehaviour
    {
        private Collider _collider;
        private bool _on;
        /// <summary>
        /// The last state that was reported, so a callback fires only when this state changes.
        /// </summary>
        private bool _inside;
        private float _id;
        private Action<float> _into;
        private Action<float> _exit;

        /// <summary>设置需要碰撞检测的path</summary>
        public bool InitColliderPath(string childPath)
        {
            Transform t = FindUtility.FindChild(transform, childPath);
            _collider = t == null ? null : t.GetComponent<Collider>();
            if (_collider == null)
                Debug.LogError("BulletSolidParticle: no Collider at " + childPath);
            else
                BulletPhysics.SetBody(_collider, _on);
            return _collider != null;
        }

        public void SetSystemStatus(bool isOn)
        {
            _on = isOn;
            // Resetting this means the first overlap after switching on fires into again.
            // Switching off sends no exit callback.
            _inside = false;
            if (_collider != null)
                BulletPhysics.SetBody(_collider, isOn);
        }

        public void SetObjectID(float _id) => this._id = _id;
        public void SetIntoBulletAction(Action<float> _action) => _into = _action;
        public void SetExitBulletAction(Action<float> _action) => _exit = _action;

        private void Update()
        {
            if (!_on || _collider == null)
                return;
            Bounds body = _collider.bounds;
            // Compares axis-aligned bounds only, and regions that report no bounds are skipped.
            bool inside = BulletPhysics.Regions.Any(r => r.TryGetBounds(out Bounds b) && b.Intersects(body));
            if (inside == _inside)
                return;
            _inside = inside;
            (inside ? _into : _exit)?.Invoke(_id);
        }
    }
}
