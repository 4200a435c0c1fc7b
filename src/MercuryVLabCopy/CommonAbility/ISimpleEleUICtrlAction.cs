/*
 * Declares an ISRBindEntity contract: InitPath takes a child path, SetChange takes a float angle
 * and a bool handrag, and SetUIActive takes a bool.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface ISimpleEleUICtrlAction:ISRBindEntity
    {
       void  InitPath(string  childPath);
        /// <summary>
        /// 枚举设置改变情
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="handrag"></param>
        void SetChange(float angle, bool handrag);
        void SetUIActive(bool value);
    }
}
