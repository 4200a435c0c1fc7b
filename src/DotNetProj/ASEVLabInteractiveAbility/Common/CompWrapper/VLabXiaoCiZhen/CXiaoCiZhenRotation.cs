/*
 * Adds a XiaoCiZhenPointerRotation to the child that the path names under the given object and
 * initialises it with that child's GameObject. Rotation angles are then forwarded to it, and GetID
 * returns the component's instance ID.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CXiaoCiZhenRotation
    {
        private XiaoCiZhenPointerRotation obj;
        public CXiaoCiZhenRotation(GameObject _obj, string path)
        {
            obj = FindUtility.FindChild(_obj.transform, path).gameObject.AddComponent<XiaoCiZhenPointerRotation>();
            obj.Init(obj.gameObject);
        }

        public int GetID()
        {
            return obj.GetInstanceID();
        }
        public void SetRotateAngle(float rotateAngle)
        {
            obj.SetRotateAngle(rotateAngle);
        }
    }
}
