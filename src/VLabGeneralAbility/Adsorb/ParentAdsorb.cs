/*
 * Keeps, for each adsorb type, a table of the child type names this parent accepts and how many of
 * each it may hold, and answers whether a given child can still attach. Every instance adds itself
 * to a static list in Awake and leaves it in WillDestroy, and Live gives other code a way to scan
 * all parents. Init replaces the whole table for one type, and only the Distance type also sets
 * the radius and detect tag. ChangeChildSettings merges entries into a table instead of replacing
 * it. Load attaches children straight from root + path and never consults Accepts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility.Adsorb
{
    /// <summary>
    /// 吸附的父物体：按吸附方式记下可接受的子物体类型名及数量上限，子物体吸附时与它的位置、朝向重合
    /// </summary>
    public class ParentAdsorb : AdsorbObj
    {
        /// <summary>
        /// Shared by all instances. A destroyed Unity object compares equal to null, so stale
        /// entries can sit here until the next Awake prunes them or Live filters them out.
        /// </summary>
        private static readonly List<ParentAdsorb> live = new List<ParentAdsorb>();

        /// <summary>
        /// Adsorb type → (child type name → maximum count). A type or name with no entry is not
        /// accepted at all.
        /// </summary>
        private readonly Dictionary<AdsorbType, Dictionary<string, int>> counts = new Dictionary<AdsorbType, Dictionary<string, int>>();
        private string detectTag = "";
        private bool canAdsorb = true;

        /// <summary>
        /// DIST 方式的吸附半径，-1 用子物体的（半径与检测标签只由 DIST 方式设置）
        /// </summary>
        internal float Param = -1;

        internal static IEnumerable<ParentAdsorb> Live => live.Where(p => p != null);

        private void Awake()
        {
            // Prunes destroyed parents before registering this one, so the list does not keep
            // growing across scene changes.
            live.RemoveAll(p => p == null);
            live.Add(this);
        }

        public void Init(AdsorbType type, Dictionary<string, int> childNameAndCounts, float param, string detectTag)
        {
            // Stores the caller's dictionary itself, not a copy, so later ChangeChildSettings
            // calls write into that same dictionary.
            counts[type] = childNameAndCounts;
            // Init for any other type leaves Param and detectTag as they are, so a radius set for
            // Distance survives it.
            if (type != AdsorbType.Distance)
                return;
            Param = param;
            this.detectTag = detectTag;
        }

        /// <summary>
        /// 更改该方式下所列类型名的数量（0 即不接受）
        /// </summary>
        public void ChangeChildSettings(AdsorbType type, Dictionary<string, int> setting)
        {
            // A type that was never initialised gets an empty table, which then receives only the
            // listed names.
            if (!counts.TryGetValue(type, out Dictionary<string, int> c))
                counts[type] = c = new Dictionary<string, int>();
            foreach (KeyValuePair<string, int> kv in setting)
                c[kv.Key] = kv.Value;
        }

        public void SetCanAdsorb(bool can)
        {
            canAdsorb = can;
        }

        /// <summary>
        /// 该方式下还能吸附这个子物体：接受吸附、类型名有空余数量、（DIST 方式）标签相符
        /// </summary>
        internal bool Accepts(AdsorbObj child, AdsorbType type)
        {
            // Example: the max for "A" is 2 and two children named "A" are already in
            // adsorbChildren, so 2 < 2 fails. An empty detectTag lets a child with any tag pass
            // the Distance check.
            return canAdsorb && counts.TryGetValue(type, out Dictionary<string, int> c) && c.TryGetValue(child.TypeName, out int max)
                && adsorbChildren.Count(a => a.TypeName == child.TypeName) < max
                && (type != AdsorbType.Distance || string.IsNullOrEmpty(detectTag) || child.tag == detectTag);
        }

        /// <summary>
        /// 加载直连吸附关系：不经检测，把 根+路径 上的子物体直接吸附到本物体
        /// </summary>
        public void Load(Dictionary<Transform, string> rootToPath, string type)
        {
            foreach (KeyValuePair<Transform, string> kv in rootToPath)
            {
                Transform t = FindUtility.FindChild(kv.Key, kv.Value);
                ChildAdsorb child = t == null ? null : t.GetComponent<ChildAdsorb>();
                // Missing paths and objects without ChildAdsorb are skipped without any message.
                if (child == null)
                    continue;
                // A child that already has a parent is detached from it first, then attached here.
                if (child.adsorbParent != null)
                    Detach(child);
                // This goes past Accepts, so canAdsorb, count limits and tags do not apply to
                // loaded links.
                Attach(child, this, type);
            }
        }

        public override void WillDestroy()
        {
            // Leaves the static list before the base teardown runs.
            live.Remove(this);
            base.WillDestroy();
        }
    }
}
