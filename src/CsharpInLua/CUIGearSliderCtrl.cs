/*
 * Adds a UIGearSliderCtrl component and passes it the UI, scroller and rotate paths, the slider
 * type, the position range and a settings map. It then forwards text and the two callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*===========UIGearSliderCtrl==========*/
public class CUIGearSliderCtrl {
    private UIGearSliderCtrl _obj = null;
    public CUIGearSliderCtrl(GameObject go,string _UIPath, string _ScrollerPath, string _RotatePath, int sliderType,float minpos,float maxpos, Dictionary<string, object> _map){
        _obj =  go.AddComponent<UIGearSliderCtrl>();
        _obj.InitPath (_UIPath, _ScrollerPath, _RotatePath, sliderType, minpos, maxpos, _map);
    }
    public int GetID() {
        return _obj.GetInstanceID();
    }
    public void SetTextContent(string _text)  {
        _obj.SetTextContent(_text);
    }
    public void SetUIGearSliderCallback(Action<Vector3> act) {
        _obj.SetUIGearSliderCallback (act);
    }
    /// <summary>
    /// Besides the Vector3 callback, this second callback receives a single float.
    /// </summary>
    public void SetUIGearSliderProcessCallback(Action<float> act) {
        _obj.SetUIGearSliderProcessCallback(act);
    }
}

}
