using System.Collections.Generic;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CChangeModelAction : CommonAbilityBase, IChangeModelAction, ISRBindEntity
    {
        private CChangeModel _work = null;

        private CChangeModel work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CChangeModel(GO);
                }

                return _work;
            }
        }

        /// <summary>
        /// 绑定字典函数
        /// </summary>
        /// <param name="dict"></param>
        /// <returns></returns>
        public bool BindPath(Dictionary<string, string> dict)
        {
            if (dict == null || dict.Count == 0)
            {
                Debug.Log("CDaoXianTouAction CreatePair fail");
                return false;
            }

            return work.BindPath(dict);
        }

        /// <summary>
        /// 切换模型
        /// </summary>
        /// <param name="toggleId"></param>
        /// <returns></returns>
        public bool ChangeModle(string toggleId)
        {
            return work.ChangeModle(toggleId);
        }

        /// <summary>
        /// 更改模型材质颜色 (类型0更改主颜色，类型1更改第二颜色)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        public bool ChangeMaterialColor(string path, int _type, float r, float g, float b, float a)
        {
            return work.ChangeMaterialColor(path, _type, r, g, b, a);
        }

        /// <summary>
        /// 修改渲染器下指定材质球的颜色   (类型0更改主颜色，类型1更改第二颜色)
        /// </summary>
        /// <param name="path">渲染器父物体路径</param>
        /// <param name="matindex">材质球的索引值</param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        public bool ChangeIndexMaterialColor(string path, int _type, int matindex, float r, float g, float b, float a = 1f)
        {
            return work.ChangeIndexMaterialColor(path, _type, matindex, r, g, b, a);
        }

        /// <summary>
        /// 改变子物体欧拉角
        /// </summary>
        /// <param name="path"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public bool ChangeChildLocalAngle(string path, float x, float y, float z)
        {
            return work.ChangeChildLocalAngle(path, x, y, z);
        }

        /// <summary>
        /// 改变子物体相对位置（相对于父物体）
        /// </summary>
        /// <param name="path"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public bool ChangeChildLocalPosition(string path, float x, float y, float z)
        {
            return work.ChangeChildLocalPosition(path, x, y, z);
        }

        /// <summary>
        /// 改变子物体本地缩放大小
        /// </summary>
        /// <param name="path"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public bool ChangeChildLocalScale(string path, float x, float y, float z)
        {
            return work.ChangeChildLocalScale(path, x, y, z);
        }
    }
}
