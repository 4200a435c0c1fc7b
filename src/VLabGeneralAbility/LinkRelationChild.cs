/*
 * Child half of a link that holds this object at a fixed pose relative to a LinkRelationParent
 * without reparenting it. The parent calls Link to record that pose and Follow each late update to
 * restore it.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 关联子节点：记录相对父节点的位姿，跟随开启时随父节点移动和转动
    /// </summary>
    public class LinkRelationChild : MonoBehaviour
    {
        private LinkRelationParent _parent;
        private Vector3 _localPos;
        private Quaternion _localRot;
        /// <summary>
        /// When false, Follow leaves the object where it is even while the parent moves.
        /// </summary>
        private bool _lock = true;

        /// <summary>
        /// 是否跟随父节点
        /// </summary>
        public void SetLock(bool islock)
        {
            _lock = islock;
        }

        public void BreakLinkRekation()
        {
            if (_parent != null)
                _parent.BreakLinkRekation(this);
        }

        internal void Link(LinkRelationParent parent)
        {
            _parent = parent;
            _localPos = parent.transform.InverseTransformPoint(transform.position);
            _localRot = Quaternion.Inverse(parent.transform.rotation) * transform.rotation;
        }

        internal void Unlink(LinkRelationParent parent)
        {
            // Clears the link only when it came from this same parent; unlinking from any other
            // parent leaves the current link in place.
            if (_parent == parent)
                _parent = null;
        }

        internal void Follow(Transform parent)
        {
            if (!_lock)
                return;
            transform.position = parent.TransformPoint(_localPos);
            transform.rotation = parent.rotation * _localRot;
        }
    }
}
