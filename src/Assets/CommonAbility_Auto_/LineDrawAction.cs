/*
 * Maintains CLineDraw instances created on this ability's GO, keyed by the ID each one reports. It
 * routes point recalculation, clearing, material, node rotation, collider and cut requests to
 * them. Init creates and registers a line and returns its ID, which every other method takes as
 * lineID. Unknown IDs cause no action, or a default of 0, Vector3.zero or 0f.
 */
using IxroTix;
using ASETool;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
   [Autofac.RegisterAttribute(Singleton = false)]
   class LineDrawAction : CommonAbilityBase, I3DLineDrawAction
    {
        /// <summary>
        /// Holds one entry per created line. Nothing here removes entries, so a line stays
        /// registered after CleanLine.
        /// </summary>
        Dictionary<int, CLineDraw> _cache = new Dictionary<int, CLineDraw>();

        #region 内部实现
        public int Init(float Radiuses, string matepath, bool isCollider, int mode, int edge, string node, bool isEleLine)
        {
            CLineDraw work = new CLineDraw(GO, Radiuses, matepath, isCollider, mode, edge, node, isEleLine);
            if (work != null)
            {
                // Add throws if the new line reports an ID that is already present.
                _cache.Add(work.GetID(), work);
                return work.GetID();
            }
            return 0;
        }

        public void ReCaculatePoint(int lineID, Vector3[] JointPositions)
        {
            CLineDraw item = GetItem(lineID);
            if (item != null)
            {
                item.ReCaculatePoint(JointPositions);
            }
        }

        public void CleanLine(int lineID)
        {
            CLineDraw item = GetItem(lineID);
            if (item != null)
            {
                item.CleanLine();
            }
        }

        public void SetMaterial(int lineID, int input)
        {
            CLineDraw item = GetItem(lineID);
            if (item != null)
            {
                item.SetMaterial(input);
            }
        }

        public void SetNodeRotation(int lineID, string node, int type)
        {
            CLineDraw item = GetItem(lineID);
            if (item != null)
            {
                item.SetNodeRotation(node, type);
            }
        }

        public int GetCurrentNodeInsertIndex(int lineID, Vector3 pos)
        {
            CLineDraw item = GetItem(lineID);
            if (item != null)
            {
                return item.GetCurrentNodeInsertIndex(pos);
            }
            // An unknown ID also yields 0, so a 0 result alone does not show that the line exists.
            return 0;
        }

        public Vector3 CutDownLineWhenBreakAdsorbent(int lineID, Vector3 pos, int type)
        {
            CLineDraw item = GetItem(lineID);
            if (item != null)
            {
                return item.CutDownLineWhenBreakAdsorbent(pos, type);
            }
            // Vector3.zero is returned for an unknown ID, so a zero vector alone does not show
            // that a cut took place.
            return Vector3.zero;
        }

        public void SetColliderTrigger(int lineID, bool value)
        {
            CLineDraw item = GetItem(lineID);
            if (item != null)
            {
                item.SetColliderTrigger(value);
            }
        }

        public float GetEleLineScale(int lineID)
        {
            CLineDraw item = GetItem(lineID);
            if (item != null)
            {
                return item.GetEleLineScale();
            }
            return 0f;
        }

        /// <summary>
        /// Shared lookup for all methods. TryGetValue leaves item null when lineID was never
        /// registered through Init.
        /// </summary>
        protected CLineDraw GetItem(int lineID)
        {
            CLineDraw item = null;
            _cache.TryGetValue(lineID, out item);
            return item;
        }
        #endregion
    }
}
