/*
 * Manages CParentAdsorb objects on this ability's GO, one per path. Each is cached under a key
 * made by appending the path to the entity ID string; for example, entity 12 and path "A/B" give
 * "12A/B". Create stores the entity ID that every later call uses to rebuild the key, so it must
 * run before Init, Load, listener registration or relation checks. Without it those calls find
 * nothing and return quietly. Load and IsAdsorbRelation turn entity IDs into transforms of agent
 * objects through EntityMgr before passing them on.
 */
using IxroTix;
using LitJson;
using System;
using System.Collections.Generic;
using ASETool;
using System.Linq;
using System.Text;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class ParentAdsorbAction : CommonAbilityBase, IParentAdsorbAction
    {
        /// <summary>
        /// Set by each Create and read by every other method to build its key. Lookups therefore
        /// always use the entity ID from the most recent Create.
        /// </summary>
        ulong entityID;
        Dictionary<string, CParentAdsorb> paDic = new Dictionary<string, CParentAdsorb>();

        #region 内部实现
        public bool Create(ulong _entityId, string _path, string _typeName)
        {
            entityID = _entityId;
            string cacheKey = new StringBuilder(entityID.ToString()).Append(_path).ToString();
            // A repeat Create for the same key keeps the stored object and does not run Create on
            // it again. It only reports whether that entry is non-null.
            if (!paDic.ContainsKey(cacheKey))
            {
                CParentAdsorb work = new CParentAdsorb(GO, _path);
                // work.Create runs before caching, so if it throws, nothing is registered for this
                // key.
                work.Create(entityID, _path, _typeName);
                paDic.Add(cacheKey, work);
                return work != null;
            }
            else
            {
                return paDic[cacheKey] != null;
            }
        }

        public void Init(string _path, int type, Dictionary<string, int> _childNameAndCounts, float _params = -1, string _detetcTag = "")
        {
            string cacheKey = new StringBuilder(entityID.ToString()).Append(_path).ToString();
            if (paDic.ContainsKey(cacheKey))
            {
                paDic[cacheKey].Init(type, _childNameAndCounts, _params, _detetcTag);
            }
        }

        public void ChangeChildSettings(string _path, int _type, Dictionary<string, int> _ignoreSetting)
        {
            string cacheKey = new StringBuilder(entityID.ToString()).Append(_path).ToString();
            if (paDic.ContainsKey(cacheKey))
            {
                paDic[cacheKey].ChangeChildSettings(_type, _ignoreSetting);
            }
        }

        public void SetCanAdsorb(string _path, bool _can)
        {
            string cacheKey = new StringBuilder(entityID.ToString()).Append(_path).ToString();
            if (paDic.ContainsKey(cacheKey))
            {
                paDic[cacheKey].SetCanAdsorb(_can);
            }
        }

        public void WillDestroy(string _path)
        {
            string cacheKey = new StringBuilder(entityID.ToString()).Append(_path).ToString();
            if (paDic.ContainsKey(cacheKey))
            {
                paDic[cacheKey].WillDestroy();
            }
        }

        public void Load(string _path, List<ulong> _ids, List<string> _paths, string _type)
        {
            // A null ID list skips loading entirely. _paths is passed on as given.
            if (_ids == null)
            {
                return;
            }
            string cacheKey = new StringBuilder(entityID.ToString()).Append(_path).ToString();
            if (paDic.ContainsKey(cacheKey))
            {
                List<Transform> transforms = new List<Transform>();
                foreach (ulong id in _ids)
                {
                    GameObject go = EntityMgr.GetAgentById(id).agentObj;
                    // Agents whose object is null are left out, so the transform list can be
                    // shorter than _ids.
                    if (go != null)
                    {
                        transforms.Add(go.transform);
                    }
                }
                paDic[cacheKey].Load(transforms, _paths, _type);
            }
        }

        public void AddActionListener(string _path, int _type, Action<List<object>> _action)
        {
            string cacheKey = new StringBuilder(entityID.ToString()).Append(_path).ToString();
            if (paDic.ContainsKey(cacheKey))
            {
                paDic[cacheKey].AddActionListener(_type, _action);
            }
        }

        public bool IsAdsorbRelation(string _path, ulong _entityID_1, string _path_1, ulong _entityID_2, string _path_2)
        {
            string cacheKey = new StringBuilder(entityID.ToString()).Append(_path).ToString();
            if (!paDic.ContainsKey(cacheKey))
            {
                return false;
            }
            GameObject agentObj1 = EntityMgr.GetAgentById(_entityID_1).agentObj;
            GameObject agentObj2 = EntityMgr.GetAgentById(_entityID_2).agentObj;
            // Both entities must resolve to agent objects. If either is null, the answer is false
            // and the cached object is never asked.
            if (agentObj1 == null || agentObj2 == null)
            {
                return false;
            }
            return paDic[cacheKey].IsAdsorbRelation(agentObj1.transform, _path_1, agentObj2.transform, _path_2);
        }
        #endregion
    }
}
