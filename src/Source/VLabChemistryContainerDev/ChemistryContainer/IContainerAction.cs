/*
 * Sets up a chemistry container entity from child, pour, mouth and bottom paths, each call
 * reporting success as a bool. A string-keyed event channel lets callers register, emit and remove
 * handlers that take an object payload.
 */
using ASETool;
using System;

namespace IxroTix
{
    public interface IContainerAction : ISRBindEntity
    {
        bool Init();
        bool SetChildChemistryContainer(string childName);
        bool AddPourWater(string path);
        bool AddPourWater(string path, int type);
        bool SetMouth(string path);
        bool SetBottom(string path);
        void SetOpenStatus(bool isOpen);

        //设置挖取的方法
        void TrySetScoopMotionType(int value);

        void TrySetContainerRotation(UnityEngine.Vector3 value);

        void EmitEvent(string eventName, object param);

        void RegisterEvent(string eventName, Action<object> fn);

        /// <summary>
        /// Takes only the event name, so it cannot target one handler among several.
        /// </summary>
        void RemoveEvent(string eventName);

        //专门为粒子容器打造的方法 如果没有关联博通物理属性的粒子容器 则该接口无效
         bool InitBulletPhysicsSystem(string path, int type, float Friction,string _guid);
        
        bool SetBulletSystemStatus(bool input);
    }

}
