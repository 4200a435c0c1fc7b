using System.Collections.Generic;
using UnityEngine;
using VLabGeneralAbility;
using ASETool;
using System.Collections.Generic;

namespace IxroTix
{
    /// <summary>
    /// 模型切换接口
    /// </summary>
    public interface IChangeModelAction : ISRBindEntity
    {
        /// <summary>
        /// 绑定模型节点
        /// </summary>
        /// <param name="dict"></param>
        /// <returns>true：绑定成功,false:绑定失败</returns>
        bool BindPath(Dictionary<string, string> dict);

        /// <summary>
        /// 切换模型
        /// </summary>
        /// <param name="toggleId"></param>
        /// <returns>true：模型切换成功,false:模型切换失败</returns>
        bool ChangeModle(string toggleId);

        /// <summary>
        /// 改变模型部分颜色,范围在0--1
        /// </summary>
        /// <param name="path"></param>
        /// <param name="_type"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        bool ChangeMaterialColor(string path, int _type, float r, float g, float b, float a = 1f);

        /// <summary>
        /// 改变模型部分颜色,范围在0--1
        /// </summary>
        /// <param name="path"></param>
        /// <param name="_type"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        bool ChangeIndexMaterialColor(string path, int _type, int matindex, float r, float g, float b, float a = 1f);
        bool ChangeChildLocalAngle(string path, float x, float y, float z);


        bool ChangeChildLocalPosition(string path, float x, float y, float z);

        bool ChangeChildLocalScale(string path, float x, float y, float z);
    }
}
