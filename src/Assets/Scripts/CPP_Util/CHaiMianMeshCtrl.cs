/*
 * Adds a HaiMianMeshCtrl component to the given root at construction. It then forwards the
 * mesh-path setup, deform and reset calls to that one component, passing every argument through
 * unchanged.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary>
    /// 海绵吸收容器
    /// </summary>
    public class CHaiMianMeshCtrl
    {
        private HaiMianMeshCtrl _obj;

        public CHaiMianMeshCtrl(GameObject rootObject)
        {
            _obj = rootObject.AddComponent<HaiMianMeshCtrl>();
        }

        public int GetID()
        {
            // This is the instance ID of the added component, not of the root GameObject.
            return _obj.GetInstanceID();
        }

        public void InitMeshPath(string path)
        {
            _obj.InitMeshPath(path);
        }

        public void DeformMesh(Vector3 position, float power, float inRadius)
        {
            // position, power and inRadius reach the component exactly as given, so any range
            // checks happen there.
            _obj.DeformMesh(position, power, inRadius);
        }

        public void DeformSquareMesh(Vector3 position, float power, float length, float width)
        {
            _obj.DeformSquareMesh(position, power, length, width);
        }

        public void ResetMesh()
        {
            _obj.ResetMesh();
        }
    }
}
