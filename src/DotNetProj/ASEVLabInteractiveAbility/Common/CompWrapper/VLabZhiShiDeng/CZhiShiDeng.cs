/*
 * Adds a ZhiShiDengDisplay to the child that the path names and initialises it with that child's
 * transform. Colours are then forwarded to it, and GetID returns the component's instance ID.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
     public class CZhiShiDeng
    {
        private ZhiShiDengDisplay obj;
        public CZhiShiDeng(GameObject go,string path)
        {
            obj = FindUtility.FindChild(go.transform, path).gameObject.AddComponent<ZhiShiDengDisplay>();
            obj.Init(obj.transform);
        }
        public int GetID()
        {
            return obj.GetInstanceID();
        }

        public void SetColor(Color color)
        {
            obj.SetColor(color);
        }
        
    }
}
