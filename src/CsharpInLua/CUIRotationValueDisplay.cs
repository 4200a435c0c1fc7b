/*
 * Lua-facing wrapper over a UIRotationValueDisplay component on a root object, forwarding circle,
 * scrollbar, angle and interaction settings. Construction adds the component, and each method
 * first adds it again when the field reads null. Init is the only call that gives the component
 * its root, element path, rotation limits and Lua callback.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*==============UIRotationValueDisplay=================*/
internal class CUIRotationValueDisplay {
    private UIRotationValueDisplay _obj;
    private GameObject elementObj;
    public CUIRotationValueDisplay(GameObject rootObject)
    {
        // elementObj, kept from construction, is the root for the component and for any
        // replacement.
        elementObj = rootObject;
        _obj = rootObject.AddComponent<UIRotationValueDisplay>();
    }
    public void Init(string elementPath,int rotatetypeValue,bool isLimitAngle,float startangle, float maxangle, bool isAngleOrPercent,Action<float,string> _luaactcallback)
    {
        // Unity's == reports a destroyed component as null, so a component destroyed elsewhere is
        // replaced by a new one here; that new one has not been through Init unless Init is called
        // again.
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        _obj.SetRootGameObject(elementObj);
        _obj.Init(elementPath, rotatetypeValue, isLimitAngle, startangle, maxangle, isAngleOrPercent, _luaactcallback);
    }
    public bool SetCircleRotation(Vector3 eulerAngles)
    {
        // The same null check guards each setter, and the bool results come back from the
        // component unchanged.
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.SetCircleRotation(eulerAngles);
    }
    public bool SetCirclePos(Vector3 pos)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.SetCirclePos(pos);
    }
    public bool SetCircleRadius(float Radius)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.SetCircleRadius(Radius);
    }
    public void SetCircleActiveState(bool state)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        _obj.SetCircleActiveState(state);
    }
    public bool SetCircleIsShowCirText(bool isshowCirText) {
        if (_obj == null) _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.SetCircleIsShowCirText(isshowCirText);
    }
    public bool SetScrollBarScale(float ScrollbarScale)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.SetScrollBarScale(ScrollbarScale);
    }
    public bool SetScrollBarPosition(Vector3 ScrollbarPosition)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.SetScrollBarPosition(ScrollbarPosition);
    }
    public bool SetDirection(bool direction)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.SetDirection(direction);
    }
    public void SetScrollbarActiveState(bool state)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        _obj.SetScrollbarActiveState(state);
    }
    public void SetRotationAngle(int curangle)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        _obj.SetRotationAngle(curangle);
    }
    public void RemoveRotationDisplay()
    {
        // When no component is present, a new one is added first and then asked to remove its
        // display.
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        _obj.RemoveRotationDisplay();
    }
    public bool SetInteractiveEnable(bool active)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.SetInteractiveEnable(active);
    }
    public bool SetElementGUID(string guid)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.SetElementGUID(guid);
    }
    public int GetID() {
        // Even GetID adds a component when none is present, so it returns the id of a live
        // component.
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.GetInstanceID();
    }
}

}
