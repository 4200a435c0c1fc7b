/*
 * Wraps one hologram projector. CreateProjector builds a CHologram from a path and the transform
 * of the agent found for the given entity id. The setters adjust its screen plane and camera,
 * returning false until a projector exists and the projector's own result after that.
 */
using ASETool;
using UnityEngine;
using Autofac;

namespace IxroTix
{
    /// <summary>
    /// 全息投影合成操作
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    #region 接口实现
    class CHologramAction : CommonAbilityBase,
                            IHologramAction,
                            ISRBindEntity
    {
        /// <summary>
        /// Null until CreateProjector runs; every setter checks it.
        /// </summary>
        private CHologram _work = null;
        /// <summary>
        /// 创建技能
        /// </summary>
        public int CreateProjector(ulong _entityID, string _CarPath)
        {
            // Each call replaces the stored projector, so the setters act on the newest one. The
            // agent comes from the entity id passed in, not from the bound GO.
            _work = new CHologram(EntityMgr.GetAgentById(_entityID).agentObj.transform, _CarPath);
            return _work.GetID();
        }

        /// <summary>
        /// 调整投屏平面前面向数字沙盘的朝向
        /// </summary>
        public bool SetScreenPlaneRotate(Vector3 angle)
        {
            if (_work == null) return false;
            return _work.SetScreenPlaneRotate(angle);
        }
        /// <summary>
        /// 设置投屏平面的大小
        /// </summary>
        public bool SetScreenPlaneScale(float scale)
        {
            if (_work == null) return false;
            return _work.SetScreenPlaneScale(scale);
        }
        /// <summary>
        /// 设置摄像机视野角度
        /// </summary>
        public bool SetCamFieldOfView(int value)
        {
            if (_work == null) return false;
            return _work.SetCamFieldOfView(value);
        }
        /// <summary>
        /// 设置全息平面的位置
        /// </summary>
        public bool SetScreenPlanePos(Vector3 pos)
        {
            if (_work == null) return false;
            return _work.SetScreenPlanePos(pos);
        }
        /// <summary>
        /// 设置投影平面摄像机视窗口位置
        /// </summary>
        public bool SetCamViewportRect(float x, float y)
        {
            if (_work == null) return false;
            return _work.SetCamViewportRect(x, y);
        }
    }
    #endregion
}
