/*
 * Attaches a BrownianMotion component and hands it two distinct objects with MeshRenderers, one
 * for the particles and one for the guide line. CheckPathBUG runs first: it both validates the
 * paths and stores the chosen objects in fields, which the constructor then passes to
 * InitBrownianMotion, so it has to run before the component is added. If validation or placement
 * fails, brownian stays null, GetID returns int.MinValue and RemoveBrownMotion does nothing.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    /// <summary>
    /// 布朗运动的粒子干涉效应模拟
    /// </summary>
    class CBrownianMotion
    {
        private BrownianMotion brownian;
        //布朗运动粒子所在物体
        private GameObject brownianObj;
        //引导线所在物体
        private GameObject lineObj;

        public CBrownianMotion(GameObject obj, string path,string brownianPath,string linePath)
        {
            // CheckPathBUG returns true on failure, so the negation means both paths resolved to
            // two different renderer objects.
            if (!CheckPathBUG(obj, brownianPath,linePath))
            {
                Transform tran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
                if (string.IsNullOrEmpty(path))
                {
                    if (CheckInitToBUG(obj.transform))
                    {
                        return;
                    }
                    brownian = obj.AddComponent<BrownianMotion>();
                    brownian.InitBrownianMotion(this.brownianObj, this.lineObj);
                }
                else
                {
                    if (CheckInitToBUG(tran))
                    {
                        return;
                    }
                    brownian = tran.gameObject.AddComponent<BrownianMotion>();
                    brownian.InitBrownianMotion(this.brownianObj, this.lineObj);
                }
            }
        }

        public int GetID()
        {
            if (brownian == null)
            {
                return int.MinValue;
            }
            return brownian.GetInstanceID();
        }

        public void RemoveBrownMotion()
        {
            if (brownian != null)
            {
                brownian.RemoveBrownMotion();
            }
        }


        /// <summary>
        /// Returns true to abort when the target is null or already has a BrownianMotion, so this
        /// wrapper adds at most one such component per object.
        /// </summary>
        private bool CheckInitToBUG(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("CInterferenceCtrl error ： transform is null");
                return true;
            }
            if (tran.GetComponent<BrownianMotion>() != null)
            {
                Debug.LogError("CInterferenceCtrl error : InterferenceCtrl is Already One");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empty paths fall back to obj itself. Example: with brownianPath and linePath both empty,
        /// both pick obj, so the later comparison finds brownianObj equal to obj and fails; at
        /// least one path must name a different child with a MeshRenderer.
        /// </summary>
        private bool CheckPathBUG(GameObject obj, string brownianPath,string linePath)
        {
            if (string.IsNullOrEmpty(brownianPath))
            {
                if (obj.GetComponent<MeshRenderer>() == null)
                {
                    return true;
                }
                this.brownianObj = obj;
            }
            else
            {
                Transform tran = obj.transform.Find(brownianPath);
                if (tran == null)
                    return true;
                if (tran.GetComponent<MeshRenderer>() == null)
                    return true;
                this.brownianObj = tran.gameObject;

            }
            if (string.IsNullOrEmpty(linePath))
            {
                if (obj.GetComponent<MeshRenderer>() == null)
                {
                    return true;
                }
                // The particle and line objects must differ, so obj can serve as the line only
                // when the particle object is a child.
                if(this.brownianObj != obj)
                {
                    this.lineObj = obj;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                Transform tran = obj.transform.Find(linePath);
                if (tran == null)
                    return true;
                if (tran.GetComponent<MeshRenderer>() == null)
                    return true;
                if (this.brownianObj != tran.gameObject)
                {
                    this.lineObj = tran.gameObject;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
    }
}
