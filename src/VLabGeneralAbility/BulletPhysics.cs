/*
 * Static registers of the collision regions and colliders that take part in Bullet collisions.
 * SetRegion and SetBody add or remove an entry. The getters return filtered snapshot lists, so
 * callers may change registrations while iterating over them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 粒子物理（Bullet）登记表：开启中的粒子碰撞区域（PhysicsSystem，化学容器也用它）和
    /// 参与 Bullet 碰撞的物体碰撞体（悬浮固体粒子等）
    /// </summary>
    public static class BulletPhysics
    {
        private static readonly List<PhysicsSystem> _regions = new List<PhysicsSystem>();
        private static readonly List<Collider> _bodies = new List<Collider>();

        public static void SetRegion(PhysicsSystem region, bool active) => Set(_regions, region, active);
        public static void SetBody(Collider body, bool active) => Set(_bodies, body, active);

        /// <summary>开启中、仍存在的区域</summary>
        public static IEnumerable<PhysicsSystem> Regions => _regions.Where(r => r != null && r.IsOn()).ToList();
        public static IEnumerable<Collider> Bodies => _bodies.Where(b => b != null && b.enabled && b.gameObject.activeInHierarchy).ToList();

        private static void Set<T>(List<T> list, T item, bool active) where T : Object
        {
            // Removes the item and any destroyed entries first, so an item is held at most once
            // and re-registering it moves it to the end.
            list.RemoveAll(x => x == null || ReferenceEquals(x, item));
            if (active)
                list.Add(item);
        }
    }
}
