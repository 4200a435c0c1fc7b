/*
 * Manages several raycast inspectors per entity, each built from a path under the GameObject and
 * keyed by the ID it reports. Create returns that ID. RaycastTest and SetInspectionAction resolve
 * the ID through GetItem, and when the ID is unknown they log an error naming it rather than
 * throwing.
 */
using ASETool;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace IxroTix
{
    [Autofac.Register(Singleton = false)]
    class RaycastInspectionAction : CommonAbilityBase, IRaycastInspectionAction, ISRBindEntity
    {
        private Dictionary<int, CRaycastInspection> _cache = new Dictionary<int, CRaycastInspection>();

        public int Create(string path)
        {
            CRaycastInspection work = new CRaycastInspection(GO, path);
            if(work != null)
            {
                // If two inspectors report the same ID, Dictionary.Add throws, so IDs must be
                // unique within this entity.
                _cache.Add(work.GetID(), work);
                return work.GetID();
            }

            return 0;
        }

        public void RaycastTest(int id, Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            CRaycastInspection work = GetItem(id);
            if(work != null)
            {
                work.RaycastTest(origin, direction, maxDistance, layerMask);
            }
            else
            {
                Debug.LogError(string.Format("RaycastTest ERROR : 找不到对应脚本ID = {0}", id));
            }
        }

        public void SetInspectionAction(int id, Action<int, string, Vector3> act)
        {
            CRaycastInspection work = GetItem(id);
            if(work != null)
            {
                work.SetInspectionAction(act);
            }
            else
            {
                Debug.LogError(string.Format("SetInspectionAction ERROR : 找不到对应脚本ID = {0}", id));
            }
        }


        /// <summary>
        /// Returns null for any ID that Create never returned; both callers turn that null into a
        /// logged error.
        /// </summary>
        protected CRaycastInspection GetItem(int RayID)
        {
            CRaycastInspection work = null;
            _cache.TryGetValue(RayID, out work);
            return work;
        }
    }
}
