/*
 * Adds a MicroscopeDefautMotion component to a GameObject or a descendant. It is initialized with
 * two distinct MeshRenderer objects, a brownian one and a line one. Validation runs first:
 * CheckPathBUG resolves and stores brownianObj and lineObj. CheckInitToBUG then rejects a missing
 * host or a host that already carries the component. Any failed check leaves defautMotion null,
 * which GetID reports as int.MinValue and RemoveDefautMotion quietly ignores.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CDefautMotion
    {
        /// <summary>
        /// Null whenever construction stopped at a check. Both public methods test it before use.
        /// </summary>
        private MicroscopeDefautMotion defautMotion;

        private GameObject brownianObj;
        private GameObject lineObj;

        public CDefautMotion(GameObject obj, string path, string brownianPath, string linePath)
        {
            // Must run before the host is resolved, because InitMicroscopeDefautMotion below reads
            // the brownianObj and lineObj fields this check fills in.
            if (CheckPathBUG(obj, brownianPath, linePath))
            {
                return;
            }

            // parent is looked up once but used only in the else branch. With an empty path the
            // host is obj itself.
            var parent = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (CheckInitToBUG(obj.transform))
                {
                    return;
                }
                defautMotion = obj.AddComponent<MicroscopeDefautMotion>();
                defautMotion.InitMicroscopeDefautMotion(this.brownianObj, this.lineObj);
            }
            else
            {
                if (CheckInitToBUG(parent))
                {
                    return;
                }
                defautMotion = parent.gameObject.AddComponent<MicroscopeDefautMotion>();
                defautMotion.InitMicroscopeDefautMotion(this.brownianObj, this.lineObj);
            }
        }

        public int GetID()
        {
            if (defautMotion == null)
            {
                return int.MinValue;
            }
            return defautMotion.GetInstanceID();
        }

        public void RemoveDefautMotion()
        {
            if (defautMotion != null)
            {
                defautMotion.RemoveDefautMotion();
            }
        }

        /// <summary>
        /// Returns true on failure. An empty path selects obj; otherwise the path is found under
        /// obj. Each chosen object needs a MeshRenderer, and the line object must differ from the
        /// brownian one. With both paths empty, both resolve to obj, so the line step returns true
        /// and nothing is added. With brownianPath empty and linePath "Line", the check passes if
        /// obj and Line both carry a MeshRenderer.
        /// </summary>
        bool CheckPathBUG(GameObject obj, string brownianPath, string linePath)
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
                var brownianTran = obj.transform.Find(brownianPath);
                if (brownianTran == null)
                    return true;
                if (brownianTran.GetComponent<MeshRenderer>() == null)
                    return true;
                this.brownianObj = brownianTran.gameObject;
            }

            if (string.IsNullOrEmpty(linePath))
            {
                if (obj.GetComponent<MeshRenderer>() == null)
                {
                    return true;
                }
                if (this.brownianObj != obj)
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
                var lineTran = obj.transform.Find(linePath);
                if (lineTran == null)
                    return true;
                if (lineTran.GetComponent<MeshRenderer>() == null)
                    return true;
                if (this.brownianObj != lineTran.gameObject)
                {
                    this.lineObj = lineTran.gameObject;
                }
                else
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Also returns true on failure. It logs an error for a null transform, and it blocks a
        /// second MicroscopeDefautMotion on the same transform.
        /// </summary>
        bool CheckInitToBUG(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("CInterferenceCtrl error ： transform is null");
                return true;
            }

            if (tran.GetComponent<MicroscopeDefautMotion>() != null)
            {
                Debug.LogError("CInterferenceCtrl error : InterferenceCtrl is Already One");
                return true;
            }
            return false;
        }

    }
}
