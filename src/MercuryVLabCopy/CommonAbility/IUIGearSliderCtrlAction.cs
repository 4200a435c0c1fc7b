/*
 * Declares an ISRBindEntity contract: InitPath takes three paths, an int sliderType, a float range
 * from minpos to maxpos and an object map, and returns an int. The text setter and both callback
 * setters take an int scriptID; one callback gets a Vector3 and the other a float.
 */
using ASETool;
using System.Collections.Generic;
using System;
using UnityEngine;
namespace IxroTix
{
    /// <summary>
    /// 控制轮盘转动，对应滑动条进度
    /// </summary>
    public interface IUIGearSliderCtrlAction
        :ISRBindEntity
    {
        int InitPath(string _UIPath,string _ScrollerPath ,string _RotatePath, int sliderType , float minpos,float maxpos,Dictionary<string,object> _map);
        void SetTextContent(int scriptID,string _text);
        void SetUIGearSliderCallback(int scriptID, Action<Vector3> _action);
        void SetUIGearSliderProcessCallback(int scriptID, Action<float> _action);
    }

}
