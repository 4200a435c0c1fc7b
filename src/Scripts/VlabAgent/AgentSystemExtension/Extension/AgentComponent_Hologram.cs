/*
 * Forwards hologram calls from the agent system to an IHologramAction, which is resolved from the
 * Autofac container on first use and then cached in _action. Every method except Bind checks its
 * arguments with CheckType and calls the action inside try/catch. When a call fails, the method
 * logs the exception message and returns -1 or false, so agent scripts get a value back instead of
 * an exception.
 */
using AgentAttributeInCSharp;
using IxroTix;
using AgentSystem;
using UnityEngine;
using System;

namespace AgentSystemExtension
{
    class AgentComponent_Hologram : AgentComponentBase
    {

        ///获取Action 方便移动元件位置
        private IHologramAction action
        {
            get
            {
                // The container is queried only while the cache is null, so after one successful
                // resolve the same action is reused for this component instance.
                if (_action == null)
                {
                    _action = Autofac.ResolutionExtensions.Resolve<IHologramAction>(Autofac.DependencyInjection.Container);
                }
                return _action;
            }
        }
        private IHologramAction _action = null;
        [AgentAttriInFunction]
        public bool Bind(ulong entityID)
        {
            // Bind has no try/catch, so a resolution failure or an exception from the action
            // reaches the caller.
            return action.Bind(entityID);
        }

        [AgentAttriInFunction]
        public int CreateProjector(ulong _entityID, String _CarPath)
        {
            // CheckType takes a 1-based argument index, which appears in the logged message. For
            // example, a null _CarPath fails at index 2, and the method returns -1 without
            // touching the action.
            if (!this.CheckType(_entityID, 1))
                return -1;
            if (!this.CheckType(_CarPath, 2))
                return -1;

            try
            {
                // The action property is first read inside this try, so an Autofac resolution
                // failure here is also logged and turned into -1.
                return action.CreateProjector(_entityID, _CarPath);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Error: " + e.Message);
            }
            return -1;

        }


        [AgentAttriInFunction]
        public bool SetScreenPlaneRotate(Vector3 angle)
        {
            // Vector3 is a value type, so this null check passes for every angle, and the same
            // holds for the float, int and Vector3 checks below.
            if (!this.CheckType(angle, 1))
                return false;
            
            try
            {
                return action.SetScreenPlaneRotate(angle);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Error: " + e.Message);
            }
            return false;

        }
        
        [AgentAttriInFunction]
        public bool SetScreenPlaneScale(float scale)
        {
            if (!this.CheckType(scale, 1))
                return false;
            
            try
            {
                return action.SetScreenPlaneScale(scale);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Error: " + e.Message);
            }
            return false;

        }
        
        [AgentAttriInFunction]
        public bool SetCamFieldOfView(int value)
        {
            if (!this.CheckType(value, 1))
                return false;
            
            try
            {
                return action.SetCamFieldOfView(value);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Error: " + e.Message);
            }
            return false;

        }

        [AgentAttriInFunction]
        public bool SetScreenPlanePos(Vector3 pos)
        {
            if (!this.CheckType(pos, 1))
                return false;
            
            try
            {
                return action.SetScreenPlanePos(pos);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Error: " + e.Message);
            }
            return false;

        }
        
        [AgentAttriInFunction]
        public bool SetCamViewportRect(float x, float y)
        {
            if (!this.CheckType(x, 1))
                return false;
            if (!this.CheckType(y, 2))
                return false;
            
            try
            {
                return action.SetCamViewportRect(x,y);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Error: " + e.Message);
            }
            return false;

        }

        /// <summary>
        /// 检查参数类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_value">参数值</param>
        /// <param name="_index">参数位置</param>
        /// <returns></returns>
        private bool CheckType<T>(T _value, int _index)
        {

            // For an unconstrained T, a value-type argument never compares equal to null, so only
            // reference types such as string can fail. A failure logs the 1-based index and
            // returns false.
            if (_value == null)
            {
                UnityEngine.Debug.LogError("第" + _index + "个参数不符合规范！");
                return false;
            }
            return true;
        }
    }

}
