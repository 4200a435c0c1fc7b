using ASETool;
using System;
using System.Collections.Generic;

namespace IxroTix
{
    public interface 
        IParentAdsorbAction:ISRBindEntity
        
    {
        bool Create(UInt64 _entityId, string _path ,string _typeName);   
        /// <summary>
        /// 为父类赋初值
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="type"></param>
        /// <param name="_childNameAndCounts"></param>
        void Init(string _path, int type, Dictionary<string, int> _childNameAndCounts, float _params = -1, string _detetcTag = "");
        /// <summary>
        /// 更改子类父类对应关系
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_type"></param>
        /// <param name="_ignoreSetting"></param>
        void ChangeChildSettings(string _path, int _type, Dictionary<string, int> _ignoreSetting);
        /// <summary>
        /// 设置父类接受吸附
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_can"></param>
        void SetCanAdsorb(string _path, bool _can);
        /// <summary>
        /// 将要销毁
        /// </summary>
        /// <param name="_path"></param>
        void WillDestroy(string _path);
        /// <summary>
        /// 用作载入
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_ids"></param>
        /// <param name="_paths"></param>
        void Load(string _path,List<UInt64> _ids,List<string> _paths,string _type);
        /// <summary>
        /// 设置监听
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_type"></param>
        /// <param name="_action"></param>
        void AddActionListener(string _path,int _type ,Action<List<object>> _action);
        /// <summary>
        /// 是否为吸附关系
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_entityID_1"></param>
        /// <param name="_path_1"></param>
        /// <param name="_entityID_2"></param>
        /// <param name="_path_2"></param>
        /// <returns></returns>
        bool IsAdsorbRelation(string _path,UInt64 _entityID_1,string _path_1,UInt64 _entityID_2,string _path_2);
    }
}
