/*
 * Keeps linked children at their recorded poses. BiuldLinkRelation records a child's pose, and
 * LateUpdate moves every child after the frame's Update calls while the lock is on.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 关联父节点：被关联的子节点保持建立关联时相对本物体的位姿（不改变层级）
    /// </summary>
    public class LinkRelationParent : MonoBehaviour
    {
        private readonly List<LinkRelationChild> _children = new List<LinkRelationChild>();
        private bool _lock = true;

        public void BiuldLinkRelation(LinkRelationChild child)
        {
            // Linking again re-records the pose from the current positions; the Contains check
            // keeps each child listed only once.
            child.Link(this);
            if (!_children.Contains(child))
                _children.Add(child);
        }

        public void BreakLinkRekation(LinkRelationChild child)
        {
            // Removes the child from the list first, then has the child drop its reference to this
            // parent.
            _children.Remove(child);
            child.Unlink(this);
        }

        /// <summary>
        /// 是否带动子节点
        /// </summary>
        public void SetLock(bool islock)
        {
            _lock = islock;
        }

        /// <summary>
        /// 立即把子节点放到关联位姿
        /// </summary>
        public void ForceUpdatePosittion()
        {
            foreach (LinkRelationChild child in _children)
                child.Follow(transform);
        }

        private void LateUpdate()
        {
            if (_lock)
                ForceUpdatePosittion();
        }
    }
}
