/*
 * Registers camera-info controllers on the bound object GO under the IDs they report and answers
 * queries about the camera through them. Create must run first: it stores and initialises a
 * controller and returns its ID, or int.MinValue if the controller reports failure. Each getter
 * resolves the ID through GetCamera and returns a fixed fallback when the ID is unknown.
 */
using System.Collections.Generic;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CCameraInfoCtrlAction : CommonAbilityBase, ICameraInfoCtrlAction, ISRBindEntity
    {
        private Dictionary<int, CCameraInfoCtrl> CamList = new Dictionary<int, CCameraInfoCtrl>();

        public int Create(string path)
        {
            var cameraInfo = new CCameraInfoCtrl(GO, path);
            if (cameraInfo != null && cameraInfo.GetID() != int.MinValue)
            {
                // The controller is stored before Init. A repeated ID makes Add throw
                // ArgumentException, so Init is skipped.
                CamList.Add(cameraInfo.GetID(), cameraInfo);
                cameraInfo.Init();
                return cameraInfo.GetID();
            }

            return int.MinValue;
        }

        /// <summary>
        /// 获取相机欧拉角
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Vector3 GetCameraEulerAngles(int id)
        {
            var cameraInfo = GetCamera(id);
            if (cameraInfo != null)
            {
                return cameraInfo.GetCameraEulerAngles();
            }

            // An unknown id returns zero angles, which look the same as an unrotated camera.
            return Vector3.zero;
        }

        /// <summary>
        /// 获取相机Quaternion
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Quaternion GetCameraRotation(int id)
        {
            var cameraInfo = GetCamera(id);
            if (cameraInfo != null)
            {
                return cameraInfo.GetCameraRotation();
            }

            // Identity is the fallback for an unknown id.
            return Quaternion.identity;
        }

        /// <summary>
        /// 获取相机视野
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public float GetCameraFieldOfView(int id)
        {
            var cameraInfo = GetCamera(id);
            if (cameraInfo != null)
            {
                return cameraInfo.GetCameraFieldOfView();
            }

            // -1 is the fallback for an unknown id. A real field-of-view angle is never negative,
            // so callers can test for it.
            return -1;
        }

        /// <summary>
        /// 获取相机位置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Vector3 GetCameraPosition(int id)
        {
            var cameraInfo = GetCamera(id);
            if (cameraInfo != null)
            {
                return cameraInfo.GetCameraPosition();
            }

            // An unknown id returns Vector3.zero, the same value as a camera at the world origin.
            return Vector3.zero;
        }

        private CCameraInfoCtrl GetCamera(int id)
        {
            if (!CamList.ContainsKey(id))
            {
                return null;
            }

            return CamList[id];
        }
    }
}
