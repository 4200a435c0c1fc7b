using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary>
    /// 灯粒子效果控制
    /// </summary>
    class CLightParticleCtrl
    {

        private LightParticleController obj;
        private GameObject lightParticle;

        /// <summary>
        /// 要挂该脚本的对象，灯泡路径，灯粒子特效路径
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="dengPaoPath"></param>
        /// <param name="effectPath"></param>
        public CLightParticleCtrl(GameObject _obj, string dengPaoPath, string effectPath)
        {
            obj = FindUtility.FindChild(_obj.transform, dengPaoPath).gameObject.AddComponent<LightParticleController>();
            lightParticle = FindUtility.FindChild(_obj.transform, effectPath).gameObject;
            obj.Init(lightParticle);
        }
        /// <summary>
        /// 灯粒子改变颜色
        /// </summary>
        /// <param name="color"></param>
        public void ChangeParticleColor(Color color)
        {
            obj.ChangeParticleColor(color);
        }

        /// <summary>
        /// 设置灯粒子大小
        /// </summary>
        /// <param name="size"></param>
        public void ChangeParticleSize(float size)
        {
            obj.ChangeParticleSize(size);
        }

        /// <summary>
        /// 灯粒子是否展示
        /// </summary>
        /// <param name="isActive"></param>
        public void SetParticleActive(bool isActive)
        {
            obj.SetParticleActive(isActive);
        }
        /// <summary>
        /// 获取灯粒子物体的实例ID
        /// </summary>
        /// <returns></returns>
        public int GetID()
        {
            return obj.GetInstanceID();
        }
    }
}
