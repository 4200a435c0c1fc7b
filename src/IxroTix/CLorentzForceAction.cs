/*
 * Manages Lorentz-force field visuals on this entity's object by id. Create builds a CLorentzForce
 * from a resource path, registers it, initialises it with inner and outer radii, and returns its
 * id, or int.MinValue after logging. The other methods set a field's line visibility, bend
 * multiple, spacing and direction; unlike the sibling actions, they ignore an unknown id without
 * logging.
 */
using System.Collections.Generic;
using Autofac;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class CLorentzForceAction : CommonAbilityBase,
                                ILorentzForceAction,
                                ISRBindEntity
    {
        // ID/力场
        private Dictionary<int, CLorentzForce> ForceList = new Dictionary<int, CLorentzForce>();

        /// <summary>
        /// 创建力场
        /// </summary>
        /// <param name="path">资源路径</param>
        /// <param name="innerCircleRadius">内围半径</param>
        /// <param name="outsideCircleRadius">外围半径</param>
        /// <returns>力场 ID</returns>
        public int Create(string path, float innerCircleRadius, float outsideCircleRadius)
        {
            // The radii are passed on unchecked, so their order and range are left to
            // CLorentzForce.
            CLorentzForce force = new CLorentzForce(GO, path);

            // int.MinValue from the field means creation failed.
            if (force != null && force.GetID() != int.MinValue)
            {
                // Add throws if a field with this id is already stored, and the field is
                // registered before the radii are applied.
                ForceList.Add(force.GetID(), force);// 添加
                force.Init(innerCircleRadius, outsideCircleRadius);// 初始化
                return force.GetID();
            }
            else
            {
                Debug.LogError("CLorentzForce error : create error");
                return int.MinValue;
            }
        }
        /// <summary>
        /// 设置线的状态
        /// </summary>
        /// <param name="id">力场 ID</param>
        /// <param name="state">状态</param>
        public void SetAllLineEnable(int id, bool state)
        {
            // Each setter only acts when the id resolves.
            CLorentzForce force = GetForce(id);

            if (force != null)
            {
                force.SetAllLineEnable(state);
            }
        }
        /// <summary>
        /// 设置弯曲倍数
        /// </summary>
        /// <param name="id">力场 ID</param>
        /// <param name="value">倍数</param>
        public void SetBendMultiple(int id, float value)
        {
            CLorentzForce force = GetForce(id);

            if (force != null)
            {
                force.SetBendMultiple(value);
            }
        }
        /// <summary>
        /// 更新线的布局
        /// </summary>
        /// <param name="id">力场 ID</param>
        /// <param name="interval">线之间的间隔</param>
        public void UpdateLineLayout(int id, float interval)
        {
            CLorentzForce force = GetForce(id);

            if (force != null)
            {
                force.UpdateLineLayout(interval);
            }
        }
        /// <summary>
        /// 设置线的飞行方向
        /// </summary>
        /// <param name="id">力场 ID</param>
        /// <param name="outward">飞行方向</param>
        public void SetLineOutWard(int id, bool outward)
        {
            CLorentzForce force = GetForce(id);

            if (force != null)
            {
                force.SetLineOutWard(outward);
            }
        }
        /// <summary>
        /// 通过 ID 获取力场
        /// </summary>
        /// <param name="id">力场 ID</param>
        /// <returns>力场</returns>
        private CLorentzForce GetForce(int id)
        {
            // Returns null for an unknown id, so the caller does nothing.
            if (!ForceList.ContainsKey(id))
            {
                return null;
            }

            return ForceList[id];
        }
    }
}
