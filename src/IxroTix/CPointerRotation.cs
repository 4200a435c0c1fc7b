/*
 * Adds a PointerRotation component to a child found by path and initialises it with the root, the
 * path, the angle limits, the axis index and the speed; PointerRotate then forwards an angle.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CPointerRotation
    {
        private PointerRotation _obj;

        public CPointerRotation(GameObject go, string path, float minAngle, float maxAngle, int rotateAxis,
            float speed)
        {
            _obj = VLabGeneralAbility.FindUtility.FindChild(go.transform, path).gameObject.AddComponent<PointerRotation>();
            // Init receives go and path again, rather than the child that the component sits on.
            _obj.Init(go, path, minAngle, maxAngle, rotateAxis, speed);
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        /// <summary>
        /// 指针旋转
        /// </summary>
        /// <param name="angle"></param>
        public void PointerRotate(float angle)
        {
            _obj.PointerRotate(angle);
        }
    }
}
