/*
 * Adds a CameraInfoCtrl component to an object, or to its child at path, and reads the camera
 * position, angles, rotation and field of view through it. When the path does not resolve or the
 * target already has a CameraInfoCtrl, no component is added. Every method then returns a
 * fallback: int.MinValue for the id, zero vectors, identity rotation and -1 for the field of view.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    internal class CCameraInfoCtrl
    {
        /// <summary>
        /// Null when construction was refused.
        /// </summary>
        CameraInfoCtrl camera;

        public CCameraInfoCtrl(GameObject obj, string path)
        {
            // An empty path targets obj itself, so for it only the duplicate check can fail.
            Transform tran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (CheckBUG(obj.transform))
                {
                    return ;
                }

                camera = obj.AddComponent<CameraInfoCtrl>();
            }
            else
            {
                if (CheckBUG(tran))
                {
                    return;
                }

                camera = tran.gameObject.AddComponent<CameraInfoCtrl>();
            }
        }

        public int GetID()
        {
            if (camera == null)
            {
                return int.MinValue;
            }
            else
                return camera.GetInstanceID();
        }
        /// <summary>
        /// Does nothing when no component was added.
        /// </summary>
        public void Init()
        {
            if (camera == null)
            {
                return;
            }
            else
                camera.Init();
        }

        public Vector3 GetCameraPosition()
        {
            if (camera == null)
            {
                return Vector3.zero;
            }
            else
                return camera.GetCameraPosition();
        }

        public Vector3 GetCameraEulerAngles()
        {
            if (camera == null)
            {
                return Vector3.zero;
            }
            else
                return camera.GetCameraEulerAngles();
        }

        public Quaternion GetCameraRotation()
        {
            if (camera == null)
            {
                return Quaternion.identity;
            }
            else
                return  camera.GetCameraRotation() ;
        }
        public float GetCameraFieldOfView()
        {
            if (camera == null)
            {
                // -1 is returned in place of a field of view when there is no component.
                return -1f;
            }
            else
                return camera.GetCameraFieldOfView();
        }



        /// <summary>
        /// Returns true when there is a problem, the reverse of CCloseInfo.CheckPath: either the
        /// target is null or it already has a CameraInfoCtrl.
        /// </summary>
        private bool CheckBUG(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("path is error  and  GameObject is null");
                return true;
            }
            if (tran.GetComponent<CameraInfoCtrl>() != null)
            {
                Debug.LogError("CameraInfoCtrl is Already One");
                return true;
            }
            return false;
        }

    }
}
