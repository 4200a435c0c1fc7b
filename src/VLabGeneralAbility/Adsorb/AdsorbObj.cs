/*
 * Base component for objects that snap together. A child holds one adsorbParent and a parent lists
 * its adsorbChildren. Attach and Detach update both sides, then fire the listeners of both objects
 * with one shared argument list. WillDestroy removes every relation this object is part of before
 * it removes the component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility.Adsorb
{
    /// <summary>
    /// 吸附物体（ChildAdsorb、ParentAdsorb 的基类）：实体 Id、路径、类型名，吸附关系与监听。
    /// 监听类型：0 吸附，1 解除，2 候选改变；参数 [子物体, 父物体, "VIEW"|"DIST"|"SURFACE", 是否吸附, 动作]
    /// </summary>
    public class AdsorbObj : MonoBehaviour
    {
        public enum DetectMode { Ray, sphere, Box }

        public enum AdsorbType { None, Distance, Angle, AngleDistance }

        public ulong EntityID { get; private set; }
        public string Path { get; private set; }
        public string TypeName { get; private set; }

        internal AdsorbObj adsorbParent;
        internal string adsorbTypeName;
        internal readonly List<AdsorbObj> adsorbChildren = new List<AdsorbObj>();

        private readonly Dictionary<int, Action<List<object>>> listeners = new Dictionary<int, Action<List<object>>>();

        public void Create(ulong entityId, string path, string typeName)
        {
            EntityID = entityId;
            Path = path;
            TypeName = typeName;
        }

        public void AddActionListener(int type, Action<List<object>> action)
        {
            listeners.TryGetValue(type, out Action<List<object>> act);
            // Listeners are combined: a missing entry starts from null, and adding the same action
            // twice makes it run twice.
            listeners[type] = act + action;
        }

        /// <summary>
        /// 任一方吸附在另一方上
        /// </summary>
        public static bool IsAdsorbRelation(AdsorbObj a, AdsorbObj b)
        {
            // Both arguments must be non-null.
            return a.adsorbParent == b || b.adsorbParent == a;
        }

        /// <summary>
        /// 解除所有吸附关系，销毁组件
        /// </summary>
        public virtual void WillDestroy()
        {
            if (adsorbParent != null)
                Detach(this);
            // A copy is walked because Detach removes each child from adsorbChildren; listeners
            // still fire here, before they are cleared.
            foreach (AdsorbObj child in adsorbChildren.ToArray())
                Detach(child);
            listeners.Clear();
            // Removes only this component, not the GameObject.
            Destroy(this);
        }

        internal static string TypeString(AdsorbType type)
        {
            // None and Angle both map to "VIEW".
            return type == AdsorbType.Distance ? "DIST" : type == AdsorbType.AngleDistance ? "SURFACE" : "VIEW";
        }

        /// <summary>
        /// 移动子物体的根，使子物体与父物体的位置、朝向重合；双方记录关系并通知
        /// </summary>
        internal static void Attach(AdsorbObj child, AdsorbObj parent, string type)
        {
            Transform root = child.transform.root;
            // This is the child's rotation relative to its root. Setting the root to the parent's
            // rotation times the inverse of this value makes the child's rotation equal the
            // parent's.
            Quaternion rel = Quaternion.Inverse(root.rotation) * child.transform.rotation;
            root.rotation = parent.transform.rotation * Quaternion.Inverse(rel);
            // This runs after the rotation so that it uses the child's new position, and it moves
            // the whole root hierarchy, not only the child.
            root.position += parent.transform.position - child.transform.position;
            child.adsorbParent = parent;
            child.adsorbTypeName = type;
            parent.adsorbChildren.Add(child);
            Notify(0, child, parent, type, true, "Adsorb");
        }

        internal static void Detach(AdsorbObj child)
        {
            // The child must be attached; otherwise parent is null and the next line throws.
            // adsorbTypeName stays set so the notification can report it.
            AdsorbObj parent = child.adsorbParent;
            child.adsorbParent = null;
            parent.adsorbChildren.Remove(child);
            Notify(1, child, parent, child.adsorbTypeName, false, "Remove");
        }

        private static void Notify(int kind, AdsorbObj child, AdsorbObj parent, string type, bool ok, string action)
        {
            // The child's listeners run before the parent's, and both receive this same list.
            List<object> list = new List<object> { child, parent, type, ok, action };
            child.Fire(kind, list);
            if (parent != null)
                parent.Fire(kind, list);
        }

        protected void Fire(int kind, List<object> list)
        {
            if (listeners.TryGetValue(kind, out Action<List<object>> act))
                act?.Invoke(list);
        }
    }
}
