using ASETool;
using System;
namespace IxroTix
{
    public interface IReLitObjAction:ISRBindEntity
    {
        /// <summary>
        /// 添加回光组件
        /// </summary>
        /// <param name="_entityId"></param>
        /// <param name="_compPath"></param>
        /// <param name="_reflectPercent"></param>
        /// <param name="_refractPercent"></param>
        /// <param name="_mediumType">_mediumType==0:double;_mediumType==1:refract;_mediumType==2:all</param>
        /// <param name="_relitObjType"></param>
        /// <returns></returns>
        int AddRelitObjComp(UInt64 _entityId,string _compPath,float _reflectPercent,float _refractPercent,int _mediumType,int _relitObjType=0);
     
        /// <summary>
        /// 动态设置入射角
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="_angle"></param>
        /// <returns></returns>
        bool SetAngle(int _id, float _angle);

        /// <summary>
        /// 监听发射状态
        /// </summary>
        void SetListenReflectState(int _id, bool state);

        /// <summary>
        /// 设置反射衰减
        /// </summary>
        /// <param name="inside"></param>
        /// <param name="outer"></param>
        void SetReflectAttenuation(int _id, float inside, float outer);
        /// <summary>
        /// 设置折射衰减
        /// </summary>
        /// <param name="inside"></param>
        void SetRefractAttenuation(int _id, float inside);
    }
}
