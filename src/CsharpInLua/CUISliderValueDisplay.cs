/*
 * Adds a UISliderValueDisplay to the root object and forwards slider setup, scale, position and
 * visibility calls to it. The Set methods return whatever the component reports. The Lua callback
 * passed to InitSliderValue is handed straight to the component.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*===========UISliderValueDisplay============*/
internal class CUISliderValueDisplay {
    private UISliderValueDisplay _obj;

    public CUISliderValueDisplay(GameObject rootObject)
    {
        _obj = rootObject.AddComponent<UISliderValueDisplay>();
    }
    public void InitSliderValue(string elementPath, float startAngle, float endValue, float slidertypeValue,float textshowTypeValue,Action<float> _luaActCallBack) {
        _obj.InitSliderValue(elementPath, startAngle,endValue,slidertypeValue,textshowTypeValue,_luaActCallBack);
    }
    public bool SetScrollBarScale(float ScrollbarScale)
    {
        return _obj.SetScrollBarScale(ScrollbarScale);
    }
    public bool SetScrollBarPosition(Vector3 ScrollbarPosition)
    {
        return _obj.SetScrollBarPosition(ScrollbarPosition);
    }
    public bool SetScrollbarAcitve(bool isActive) {
        return _obj.SetScrollbarAcitve(isActive);
    }
    public bool SetScrollbarTextActive(bool isActive) {
        return _obj.SetScrollbarTextActive(isActive);
    }
}

}
