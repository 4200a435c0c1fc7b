/*
 * Reports the pose and field of view of the Camera on this object; Init must run first to find the
 * camera.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 摄像机信息：所在物体上摄像机的位置、欧拉角、旋转、视野
    /// </summary>
    public class CameraInfoCtrl : MonoBehaviour
    {
        private Camera _camera;

        public void Init()
        {
            _camera = GetComponent<Camera>();
        }

        public Vector3 GetCameraPosition()
        {
            return _camera.transform.position;
        }

        public Vector3 GetCameraEulerAngles()
        {
            // Each angle is in the range 0 to 360 degrees; the rotation below gives the same
            // orientation without that wrap.
            return _camera.transform.eulerAngles;
        }

        public Quaternion GetCameraRotation()
        {
            return _camera.transform.rotation;
        }

        public float GetCameraFieldOfView()
        {
            // This is the vertical field of view, in degrees.
            return _camera.fieldOfView;
        }
    }
}
