/*
 * Attaches a BoPianCtrl either to the given object or to a child found by path, then initialises
 * it with the transform it sits on. Rotation calls are forwarded only when that attach succeeded.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    /// <summary>
    /// 玻片控制
    /// </summary>
    class CBoPianCtrl
    {
        private BoPianCtrl obj;

        public CBoPianCtrl(GameObject _obj,string path)
        {
            // A null or empty path puts the component on _obj itself. Otherwise it goes on the
            // child found at path.
            if (string.IsNullOrEmpty(path))
            {
                obj = _obj.AddComponent<BoPianCtrl>();
            }
            else
            {
                Transform child = FindUtility.FindChild(_obj.transform,path);
                if (child != null)
                {
                    obj = child.gameObject.AddComponent<BoPianCtrl>();
                }
                else
                {
                    // On a missing child, only an error is logged. obj stays null and the
                    // constructor still returns normally.
                    Debug.LogError($"CBoPianCtrl Create ERROR : 目标路径错误，未能找到目标路径 = {path}");
                }
            }
            // Init receives the transform the component was added to, which is the child's when a
            // path was given.
            if (obj != null)
            {
                obj.Init(obj.transform);
            }
        }

        public int GetID()
        {
            return obj.GetInstanceID();
        }
        /// <summary>
        /// Does nothing when construction failed to find the child.
        /// </summary>
        public void PaillonsRotateV2(float RotateAngle)
        {
            if(obj!= null)
            {
                obj.PaillonsRotateV2(RotateAngle);
            }
        }
    }
}
