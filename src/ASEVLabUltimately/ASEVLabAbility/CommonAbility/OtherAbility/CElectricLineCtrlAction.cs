/*
 * Manages several CElectricLineCtrl instances on one GO, each stored in ElectList under the ID it
 * reports. CreateElectric or CreateMagnetic must run first. They build an instance from a prefab
 * path, register it and return its ID, or return int.MinValue when the instance reports that value
 * as its ID. Every other method takes that ID, looks it up through GetElect and does nothing,
 * without logging, when the ID is unknown. The three Draw methods clamp point counts and step
 * sizes before passing them on.
 */
using ASETool;
using SRVLLogicAction;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    ///<summary>
    /// 类说明：CElectricLineCtrlAction 
    /// </summary>
    internal class CElectricLineCtrlAction : CommonAbilityBase, IElectricLineCtrlAction, ISRBindEntity
    {
        /// <summary>
        /// Maps IDs from CElectricLineCtrl.GetID to their instances. Entries are only ever added,
        /// never removed, so a stopped or hidden instance stays reachable by its ID.
        /// </summary>
        private Dictionary<int, CElectricLineCtrl> ElectList = new Dictionary<int, CElectricLineCtrl>();

        /// <summary>
        /// [电子交互API] 创建一个CElectricLineCtrl实例 
        /// </summary>
        public int CreateElectric(string path, float lineWidth, float arrowWidth)
        {
            CElectricLineCtrl work = new CElectricLineCtrl(GO, path);
            // A constructor cannot return null, so only the int.MinValue ID marks a failed
            // creation; that value goes back to the caller and nothing is registered.
            if (work == null || work.GetID() == int.MinValue)
            {
                return int.MinValue;
            }
            // Dictionary.Add throws if another instance already reported this ID, and because
            // registration comes before Init, the new instance is then left uninitialised and
            // unregistered.
            ElectList.Add(work.GetID(), work);
            work.Init(lineWidth, arrowWidth);
            return work.GetID();
        }

        /// <summary>
        /// [电子交互API] 创建一个CElectricLineCtrl实例 磁感应工具箭头
        /// </summary>
        public int CreateMagnetic(string path, float lineWidth, float arrowWidth)
        {
            // Runs exactly the same steps as CreateElectric: build, check the ID, register, then
            // Init with the two widths.
            CElectricLineCtrl work = new CElectricLineCtrl(GO, path);
            if (work == null || work.GetID() == int.MinValue)
            {
                return int.MinValue;
            }
            ElectList.Add(work.GetID(), work);
            work.Init(lineWidth, arrowWidth);
            return work.GetID();
        }

        /// <summary>
        /// [电子交互API] 初始化两个探头结构 
        /// </summary>
        public void InitTouPiXie(int electId, string path01, string path02)
        {
            // Both InitTouPiXie overloads differ only in how the two paths arrive, and both ignore
            // an unknown ID.
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                work.InitTouPiXie(path01, path02);
            }
        }

        /// <summary>
        /// [电子交互API] 初始化两个探头结构 
        /// </summary>
        public void InitTouPiXie(int electId,List<string> path)
        {
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                work.InitTouPiXie(path);
            }
        }

        /// <summary>
        /// [电子交互API] 停止粒子特效渲染 
        /// </summary>
        public void Stop(int electId)
        {
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                work.Stop();
            }
        }

        /// <summary>
        /// [电子交互API] 探头间距离调节（磁铁） 
        /// </summary>
        public void SetDistance(int electId, float dis)
        {

            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                work.SetDistance(dis);
            }
        }

        /// <summary>
        /// [电子交互API] 单点电场线计算1 
        /// </summary>
        public void DrawElectrofield(int electId, List<Vector3> data, int maxPoints, float stepDistance)
        {
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                // Clamps the trace length to 10–50 points and the step to 0.01–0.1. For example, a
                // request of 200 points at step 0.5 becomes 50 points at 0.1, and 3 points at
                // 0.001 becomes 10 at 0.01. The other two Draw methods clamp the same way.
                int _maxPoints = Mathf.Clamp(maxPoints, 10, 50);
                float _stepDistance = Mathf.Clamp(stepDistance, 0.01f, 0.1f);
                work.DrawElectrofield(data, _maxPoints, _stepDistance);
            }
        }

        /// <summary>
        /// [电子交互API] 单点电场线计算01 
        /// </summary>
        public void DrawMagneticfield(int electId, List<Vector3> data, int maxPoints, float stepDistance)
        {
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                int _maxPoints = Mathf.Clamp(maxPoints, 10, 50);
                float _stepDistance = Mathf.Clamp(stepDistance, 0.01f, 0.1f);
                work.DrawMagneticfield(data, _maxPoints, _stepDistance);
            }
        }

        /// <summary>
        /// [电子交互API] 加载通电发箭磁场线 
        /// </summary>
        public void DrawElectroTouFaXie(int electId, List<Vector3> list, int maxPoints, float stepDistance)
        {
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                int _maxPoints = Mathf.Clamp(maxPoints, 10, 50);
                float _stepDistance = Mathf.Clamp(stepDistance, 0.01f, 0.1f);
                work.DrawElectroTouFaXie(list, _maxPoints, _stepDistance);
            }
        }

        /// <summary>
        /// [电子交互API] 隐藏探头 
        /// </summary>
        public void Hide(int electId, int mode = 0)
        {
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                work.Hide(mode);
            }
        }

        /// <summary>
        /// [电子交互API] 显示探头 
        /// </summary>
        public void Show(int electId, int mode = 0)
        {
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                work.Show(mode);
            }
        }

        /// <summary>
        /// [电子交互API] 发箭满足通电条件触发 
        /// </summary>
        public void SetOnXSDCXChange(int electId, Action<object> act)
        {
            // The callback is handed to the instance as given, including null.
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                work.SetOnXSDCXChange(act);
            }
        }

        /// <summary>
        /// [电子交互API] 调整电流大小显示效果 
        /// </summary>
        public void SetOnXSCGXChange(int electId, Action<object> act)
        {
            CElectricLineCtrl work = GetElect(electId);
            if (work != null)
            {
                work.SetOnXSCGXChange(act);
            }
        }

        /// <summary>
        /// Returns null for an unknown ID, including the int.MinValue returned by a failed
        /// creation, and every caller treats that as a no-op.
        /// </summary>
        private CElectricLineCtrl GetElect(int id)
        {
            if (!ElectList.ContainsKey(id))
            {
                return null;
            }
            return ElectList[id];
        }
    }
}
