/*
 * Keeps the flame objects made under this object's children, keyed by an id returned to the
 * caller, plus a set of ids that still have a phenomenon processor. CreateFire adds to both,
 * DestroyFire removes from both, and DeletcPhenomenonProcessor clears only the set. The other
 * methods change a flame found by id and ignore unknown ids, logging only in ModifyFirePrefab.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 火焰（HuoYan）：在子物体下点燃、缩放、换模型、熄灭；每个火焰可带一个反应现象处理器
    /// </summary>
    public class ChemicalHuoYanAgent : MonoBehaviour
    {
        /// <summary>
        /// Maps each id to its current flame object; the object can be replaced while the id stays
        /// the same.
        /// </summary>
        private readonly Dictionary<int, GameObject> _fires = new Dictionary<int, GameObject>();

        /// <summary>
        /// 仍带现象处理器的火焰 id
        /// </summary>
        public HashSet<int> Processors { get; } = new HashSet<int>();

        /// <summary>
        /// 在 path 子物体下放一个 type 种的火焰，返回其 id；找不到子物体时返回 0
        /// </summary>
        public int CreateFire(string path, int type)
        {
            // Find takes a slash-separated path below this object.
            Transform parent = transform.Find(path);
            if (parent == null)
            {
                Debug.LogError("ChemicalHuoYanAgent: no child " + path);
                return 0;
            }
            GameObject fire = new GameObject("HuoYan" + type);
            fire.transform.SetParent(parent, false);
            // The new object's instance ID serves as the flame's id.
            int id = fire.GetInstanceID();
            _fires[id] = fire;
            Processors.Add(id);
            return id;
        }

        public void DestroyFire(int id)
        {
            GameObject fire;
            if (_fires.TryGetValue(id, out fire))
            {
                Destroy(fire);
                _fires.Remove(id);
                Processors.Remove(id);
            }
        }

        public void ModifyFireScale(int id, float value)
        {
            GameObject fire;
            if (_fires.TryGetValue(id, out fire))
            {
                // Scale is uniform: a value of 2 doubles the flame on every axis.
                fire.transform.localScale = Vector3.one * value;
            }
        }

        /// <summary>
        /// 把火焰的模型换成资源 value 的预制体（名字、位置、缩放不变）
        /// </summary>
        public void ModifyFirePrefab(int id, string value)
        {
            GameObject fire;
            // The path is relative to a Resources folder, and the prefab is loaded before the id
            // check.
            GameObject prefab = Resources.Load<GameObject>(value);
            if (!_fires.TryGetValue(id, out fire) || prefab == null)
            {
                Debug.LogError("ChemicalHuoYanAgent: no fire " + id + " or prefab " + value);
                return;
            }
            // The copy goes under the old flame's parent and takes its name and local pose, and
            // then the old flame is destroyed.
            GameObject model = Instantiate(prefab, fire.transform.parent);
            model.name = fire.name;
            model.transform.localPosition = fire.transform.localPosition;
            model.transform.localRotation = fire.transform.localRotation;
            model.transform.localScale = fire.transform.localScale;
            model.SetActive(true);
            Destroy(fire);
            // The id keeps pointing here even though it no longer equals this object's instance
            // ID; Processors is left unchanged.
            _fires[id] = model;
        }

        public void DeletcPhenomenonProcessor(int id)
        {
            Processors.Remove(id);
        }

        public bool HasFire()
        {
            // Flames destroyed elsewhere compare equal to null, so they don't count.
            return _fires.Values.Any(f => f != null);
        }
    }
}
