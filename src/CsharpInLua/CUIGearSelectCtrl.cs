/*
 * Adds a UIGearSelectCtrl component to an object and hands it the UI, scroller and rotate paths,
 * the rotate type, the angle range and a settings map. It then forwards text and callback setup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*===========UIGearSelectCtrl===========*/
public class CUIGearSelectCtrl {
    private UIGearSelectCtrl _obj = null;

    public CUIGearSelectCtrl(GameObject go,string _UIPath, string _ScrollerPath, string _RotatePath, int rotateType,float minAngle,float maxAngle, Dictionary<string, object> _map){
        _obj =  go.AddComponent<UIGearSelectCtrl>();
        _obj.InitPath (_UIPath, _ScrollerPath, _RotatePath, rotateType, minAngle, maxAngle, _map);
    }
    public int GetID() {
        return _obj.GetInstanceID();
    }
    public void SetTextContent(string _text)  {
        _obj.SetTextContent(_text);
    }
    public void SetUIGearSelectCallback (Action<Vector3> act) {
        _obj.SetUIGearSelectCallback (act);
    }
    /// <summary>
    /// The entire-rotate callback takes six arguments: two strings, two Vector3 values, a float and
    /// a bool.
    /// </summary>
    public void SetEntireRotateCallback(ActionSix<string, string, Vector3,Vector3,float,bool> act) {
        _obj.SetEntireRotateCallback (act);
    }
}

}
