/*
 * Declares an ISRBindEntity contract where CreateProjector takes an entity id and two paths and
 * returns an int, and each later member takes an int _id. SetClipPlane and SetCameraPlane have the
 * same defaults: near 0.01, far 0.505 and fov 40. SetProjectorLayer defaults to the ProjectorObj
 * layer and the ProjectorTag tag.
 */
using ASETool;
using System;
using UnityEngine;
namespace IxroTix
{
    public interface IProjectorCompAction : ISRBindEntity
    {
        /// <summary>
        /// 创建一个投光镜组件
        /// </summary>
        int CreateProjector(UInt64 _entityID, string _fanguangjingPath, string _toujingPath);
        /// <summary>
        /// 设置shader相应图层
        /// </summary>
        void SetProjectorLayer(int _id, string _layer = "ProjectorObj", string _tag = "ProjectorTag");
        /// <summary>
        /// 设置投光镜裁剪平面
        /// </summary>
        void SetClipPlane(int _id, float _near = 0.01f, float _far = 0.505f, float _fov = 40.0f);
        /// <summary>
        /// 设置投光镜相机裁剪平面
        /// </summary>
        void SetCameraPlane(int _id, float _near = 0.01f, float _far = 0.505f, float _fov = 40.0f);
        /// <summary>
        /// 设置投光镜光源
        /// </summary>
        bool SetProjectorSource(int _id, UInt64 _otherEntityId);
        /// <summary>
        /// 设置投光镜投光开关
        /// </summary>
        void SetOnOff(int _id, bool _b);
        /// <summary>
        /// SetProjectorRotation takes a whole Vector3, while RotChange takes a single float.
        /// </summary>
        void SetProjectorRotation(int _id, Vector3 _rot);
        void RotChange(int _id, float _r);
    
        
    }
}
