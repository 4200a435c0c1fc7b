/*
 * Static registry of binding-post connection components, keyed by Unity instance id. Only code in
 * the same assembly can add or remove entries.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 实验室对象登记表：接线柱的连接点按实例ID登记
    /// </summary>
    public static class LabObjectManager
    {
        public static readonly Registry jieXianZhuManager = new Registry();

        public class Registry
        {
            private readonly Dictionary<int, Component> _items = new Dictionary<int, Component>();

            public Component Get(int instanceId)
            {
                // Returns null when no component is registered under the id.
                _items.TryGetValue(instanceId, out Component item);
                return item;
            }

            public Component[] GetAll()
            {
                // Returns a new array, so callers can iterate over it while entries change.
                return _items.Values.ToArray();
            }

            internal void Add(Component item)
            {
                // Adding the same component again overwrites its entry instead of duplicating it.
                _items[item.GetInstanceID()] = item;
            }

            internal void Remove(Component item)
            {
                _items.Remove(item.GetInstanceID());
            }
        }
    }
}
