/*
 * Creates light-particle controllers on GO, each from a dengPaoPath and an effectPath, and keeps
 * them in cache under the id each one reports. Callers hold the id returned by CreateParticle and
 * pass it to the color, size and visibility methods. Those methods look the id up and skip ids
 * that are not in the cache.
 */
using IxroTix;
using ASETool;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 光粒子效果控制工具类
    /// </summary>
    [Autofac.RegisterAttribute(Singleton = false)]
    class LightParticleCtrlAction : CommonAbilityBase, ILightParticleCtrlAction
    {
        /// <summary>
        /// Nothing here removes entries, so each controller stays referenced for the lifetime of
        /// this object.
        /// </summary>
        Dictionary<int, CLightParticleCtrl> cache = new Dictionary<int, CLightParticleCtrl>();

        #region 接口实现
        /// <summary>
        /// 创建光粒子
        /// </summary>
        /// <param name="dengPaoPath"></param>
        /// <param name="effectPath"></param>
        public int CreateParticle(string dengPaoPath,string effectPath) {
            CLightParticleCtrl work = new CLightParticleCtrl(GO, dengPaoPath, effectPath);
            if (work != null)
            {
                // Add throws ArgumentException if the new controller's id is already a key, and
                // the earlier controller stays in place.
                cache.Add(work.GetID(), work);
                return work.GetID();
            }
            return 0;
        }

        /// <summary>
        /// 改变粒子颜色
        /// </summary>
        /// <param name="particleID"></param>
        /// <param name="color"></param>
        public void ChangeParticleColor(int particleID,Color color)
        {
            CLightParticleCtrl item = GetItem(particleID);
            if (item!=null)
            {
                item.ChangeParticleColor(color);
            }
        }

        /// <summary>
        /// 改变粒子大小
        /// </summary>
        /// <param name="particleID"></param>
        /// <param name="size"></param>
        public void ChangeParticleSize(int particleID,float size)
        {
            CLightParticleCtrl item = GetItem(particleID);
            if (item != null)
            {
                item.ChangeParticleSize(size);
            }
        }

        /// <summary>
        /// 设置粒子显隐
        /// </summary>
        /// <param name="particleID"></param>
        /// <param name="isActive"></param>
        public void SetParticleActive(int particleID, bool isActive)
        {
            CLightParticleCtrl item = GetItem(particleID);
            if (item!=null)
            {
                item.SetParticleActive(isActive);
            }
        }
        #endregion

        /// <summary>
        /// Returns null for an unknown id, because TryGetValue sets item to its default value.
        /// </summary>
        protected CLightParticleCtrl GetItem(int particleID)
        {
            CLightParticleCtrl item = null;
            cache.TryGetValue(particleID, out item);
            return item;
        }

    }
}
