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
            var temp = new CCameraInfoCtrl(GO, path);
            if (temp != null && temp.GetID() != int.MinValue)
            {
                CamList.Add(temp.GetID(), temp);
                temp.Init();
                return temp.GetID();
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
            var temp = GetCamera(id);
            if (temp != null)
            {
                return temp.GetCameraEulerAngles();
            }

            return Vector3.zero;
        }

        /// <summary>
        /// 获取相机Quaternion
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Quaternion GetCameraRotation(int id)
        {
            var temp = GetCamera(id);
            if (temp != null)
            {
                return temp.GetCameraRotation();
            }

            return Quaternion.identity;
        }

        /// <summary>
        /// 获取相机视野
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public float GetCameraFieldOfView(int id)
        {
            var temp = GetCamera(id);
            if (temp != null)
            {
                return temp.GetCameraFieldOfView();
            }

            return -1;
        }

        /// <summary>
        /// 获取相机位置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Vector3 GetCameraPosition(int id)
        {
            var temp = GetCamera(id);
            if (temp != null)
            {
                return temp.GetCameraPosition();
            }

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
