/*
 * InitPath stores the child Transform that FindUtility resolves from this object and the given
 * path.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 药匙：记住药匙头（或所盛药品）子物体，路径为空时即药匙本身
    /// </summary>
    public class SpoonCtrl : MonoBehaviour
    {
        private Transform _target;

        public void InitPath(string path)
        {
            _target = FindUtility.FindChild(transform, path);
        }
    }
}
