/*
 * Declares an ISRBindEntity contract for a solid item that Init sets up from an int drugId, a
 * float amount and an artComponentID string. Most members return bool. The mass, temperature and
 * electric-potential registrations each take an Action<float> and a float step. Container
 * transfer, container binding and bullet setup are all addressed by string guids.
 */
using ASETool;
using System;
using VLabGeneralAbility;

namespace IxroTix
{
    public interface ISolidParticle : ISRBindEntity
    {
        bool Init(int drugId, float amount, string artComponentID);
        
        string GetArtComponentID();

        //在固体化学物块中添加物理效果及其回调
        bool RegisterMassAction(Action<float> action, float step);
        /// <summary>
        /// Follows the same Action&lt;float&gt; plus float step shape as the mass registration.
        /// </summary>
        bool RegisterTemperatureAction(Action<float> action, float step);
        bool RegisterElectricPotentialAction(Action<float> action, float step);

        bool TransToContainer(string guid);
        void Destroy();
        //绑定对应容器
        bool BindContainer(string guid);
        //绑定转移容器
        bool BindTransToContainer(string containerGuid, string transToContainerGuid);
        //初始化数据
        bool InitBullet(string path, string _guid);
        //设置显示
        bool SetBulletActive(bool input);

        void PickUpSoild();
        //功能面板调用
        void TransToContainerCallback(Action<string> _action);
    }
}
