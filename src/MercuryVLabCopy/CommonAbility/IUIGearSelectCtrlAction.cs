using ASETool;
using System.Collections.Generic;
using System;
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    /// <summary>
    /// 滑动满足时对应轮盘满足
    /// </summary>
    public interface IUIGearSelectCtrlAction 
        :ISRBindEntity
    {
        /// <param name="_UIPath"></param>
        /// <param name="_ScrollerPath"></param>
        /// <param name="_RotatePath"></param>
        /// <param name="rotateType">1 <= type <= 4</param>
        /// <param name="minAngle"></param>
        /// <param name="maxAngle"></param>
        /// <returns></returns>
        int InitPath(string _UIPath, string _ScrollerPath, string _RotatePath, int rotateType, float minAngle, float maxAngle,Dictionary<string,object>  _map);
        void SetTextContent(int scriptID,string _text);
        void SetUIGearSelectCallback(int scriptID, Action<Vector3> act);
        void SetEntireRotateCallback(int scriptID, ActionSix<string, string, Vector3, Vector3, float, bool> act);
    }
}
