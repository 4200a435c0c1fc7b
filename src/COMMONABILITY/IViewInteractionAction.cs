using ASETool;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    public interface IViewInteractionAction : ISRBindEntity
    {
        bool Init();

        /// <summary>
        /// 视线射线检测交互物体
        /// </summary>
        /// <param name="_maxDist">检测欧几里得距离值</param>
        /// <returns></returns>
        List<UInt64> ViewRayInteraction(float _maxDist, string _detectTag = "");

        /// <summary>
        /// 视线范围内交互盒体
        /// </summary>
        /// <param name="_centerOffset">以摄像机前方中心位置xzy轴的偏移位置</param>
        /// <param name="_halfExtents">盒形大小</param>
        /// <param name="_orientation">盒形方向</param>
        /// <param name="_maxDistance">盒形追踪距离</param>
        /// <returns>实体ID集合</returns>
        List<UInt64> ViewBoxInteraction(UInt64 _own, Vector3 _centerOffset, Vector3 _halfExtents,
            Quaternion _orientation, float _maxDistance, string _detectTag = "");

        /// <summary>
        /// 视线范围内交互球体
        /// </summary>
        /// <param name="_centerOffset">以摄像机前方中心位置xzy轴的偏移位置</param>
        /// <param name="_radius">球形半径</param>
        /// <param name="maxDistance">球形追踪距离</param>
        /// <returns>实体ID集合</returns>
        List<UInt64> ViewSphereInteraction(UInt64 _own, Vector3 _centerOffset, float _radius, float maxDistance, string _detectTag = "");
    }
}
