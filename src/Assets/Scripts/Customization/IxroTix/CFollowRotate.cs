/*
 * Finds a child GameObject by path under the root and adds a FollowRotate component to it. The
 * rotation axis, angle range and gear angles are then set on that component by writing its fields
 * directly. No call order is enforced between these setters.
 */
using UnityEngine;

using VLabGeneralAbility;

namespace IxroTix
{
    class CFollowRotate
    {
        FollowRotate _obj;
        public CFollowRotate(GameObject rootObject,string path)
        {
            GameObject child = FindUtility.FindChildGameObject(rootObject.transform, path);

            _obj = child.AddComponent<FollowRotate>();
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
            // Only 0, 1 or 2 are accepted. For example, 3 returns false and leaves the axis
            // unchanged, while 1 is cast straight to AxisType.
            if(axisType < 0 || axisType > 2)
            {
                return false;
            }
            _obj.normalAxisType = (VLabGeneralAbility.Constant.AxisType)axisType;
            return true;
        }

        /// <summary>
        /// 设置旋转范围
        /// </summary>
        /// <param name="minAngle">最小角度值</param>
        /// <param name="maxAngle">最大角度值</param>
        /// <returns>设置状态</returns>
        public bool SetRangle(float minAngle, float maxAngle)
        {
            // minAngle is not compared with maxAngle, so this returns true for any pair.
            _obj.minAngle = minAngle;
            _obj.maxAngle = maxAngle;
            return true;
        }

        /// <summary>
        /// 设置档位及其对应角度
        /// </summary>
        /// <param name="gears"> 数组 </param>
        /// <returns></returns>
        public bool SetGears(float[] gears)
        {
            // Fewer than two entries are rejected and the existing gears are kept. For example,
            // {0, 90} is accepted and {45} returns false.
            if(gears.Length < 2)
            {
                return false;
            }
            _obj.anglesGears = gears;
            return true;
        }
    }
}
