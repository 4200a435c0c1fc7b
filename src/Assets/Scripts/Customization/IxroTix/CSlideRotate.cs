/*
 * Finds a child GameObject by path under the root, adds a SlideRotate component to it, and sets
 * its rotation axis through Init using a 0 to 2 axis code.
 */
using UnityEngine;


using VLabGeneralAbility;

namespace IxroTix
{
    class CSlideRotate
    {
        SlideRotate _obj;
        public CSlideRotate(GameObject rootObject, string path)
        {
            GameObject child = FindUtility.FindChildGameObject(rootObject.transform, path);

            _obj = child.AddComponent<SlideRotate>();
        }


        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        /// <summary>
        /// 设置旋转轴
        /// </summary>
        /// <param name="axisType"> 0 表示X ， 1 表示Y ， 2表示Z </param>
        /// <returns></returns>
        public bool Init(int axisType)
        {
            // Out-of-range codes such as -1 or 3 return false without touching the component.
            if (axisType < 0 || axisType > 2)
            {
                return false;
            }
            _obj.normalAxisType = (VLabGeneralAbility.Constant.AxisType)axisType;
            return true;
        }

       
    }
}
