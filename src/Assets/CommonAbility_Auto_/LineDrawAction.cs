using IxroTix;
using ASETool;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
   [Autofac.RegisterAttribute(Singleton = false)]
   class LineDrawAction : CommonAbilityBase, I3DLineDrawAction
    {
        Dictionary<int, CLineDraw> _cache = new Dictionary<int, CLineDraw>();

        #region 内部实现
        public int Init(float Radiuses, string matepath, bool isCollider, int mode, int edge, string node, bool isEleLine)
        {
            CLineDraw work = new CLineDraw(GO, Radiuses, matepath, isCollider, mode, edge, node, isEleLine);
            if (work != null)
            {
                _cache.Add(work.GetID(), work);
                return work.GetID();
            }
            return 0;
        }

        public void ReCaculatePoint(int leapID, Vector3[] JointPositions)
        {
            CLineDraw item = GetItem(leapID);
            if (item != null)
            {
                item.ReCaculatePoint(JointPositions);
            }
        }

        public void CleanLine(int leapID)
        {
            CLineDraw item = GetItem(leapID);
            if (item != null)
            {
                item.CleanLine();
            }
        }

        public void SetMaterial(int leapID, int input)
        {
            CLineDraw item = GetItem(leapID);
            if (item != null)
            {
                item.SetMaterial(input);
            }
        }

        public void SetNodeRotation(int leapID, string node, int type)
        {
            CLineDraw item = GetItem(leapID);
            if (item != null)
            {
                item.SetNodeRotation(node, type);
            }
        }

        public int GetCurrentNodeInsertIndex(int leapID, Vector3 pos)
        {
            CLineDraw item = GetItem(leapID);
            if (item != null)
            {
                return item.GetCurrentNodeInsertIndex(pos);
            }
            return 0;
        }

        public Vector3 CutDownLineWhenBreakAdsorbent(int leapID, Vector3 pos, int type)
        {
            CLineDraw item = GetItem(leapID);
            if (item != null)
            {
                return item.CutDownLineWhenBreakAdsorbent(pos, type);
            }
            return Vector3.zero;
        }

        public void SetColliderTrigger(int leapID, bool value)
        {
            CLineDraw item = GetItem(leapID);
            if (item != null)
            {
                item.SetColliderTrigger(value);
            }
        }

        public float GetEleLineScale(int leapID)
        {
            CLineDraw item = GetItem(leapID);
            if (item != null)
            {
                return item.GetEleLineScale();
            }
            return 0f;
        }

        protected CLineDraw GetItem(int leapID)
        {
            CLineDraw item = null;
            _cache.TryGetValue(leapID, out item);
            return item;
        }
        #endregion
    }
}
