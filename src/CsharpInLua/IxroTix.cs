/*
 * Wraps four Unity components behind plain classes: each constructor adds a new component to the
 * given GameObject and keeps it in a private field. Every other method passes its arguments
 * through to that component unchanged, and returns its result where it has one. GetID exposes the
 * component's Unity instance ID. The wrappers share no state; each holds only its own component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IxroTix ;
using UnityEngine.Events;
using VLabGeneralAbility;
using VLabGeneralAbility.LitComp;

namespace IxroTix {
/*============CRubHelpCtrl=============*/
public class CRubHelpCtrl {
    /// <summary>
    /// Set once in the constructor and never replaced, so each wrapper drives exactly one component
    /// for its whole life.
    /// </summary>
    private RubHelpCtrl _obj;

    public CRubHelpCtrl(GameObject rootObject)
    {
        // AddComponent adds a new component on every call, so building two wrappers on one
        // GameObject gives two separate components rather than one shared one.
        _obj = rootObject.AddComponent<RubHelpCtrl>();
    }
    public int GetID()
    {
        // The ID belongs to the component, not the GameObject, so two wrappers built on the same
        // object report different IDs.
        return _obj.GetInstanceID();
    }
    public void InitPath(string startPath,string endPath)
    {
        _obj.InitPath(startPath,endPath);
    }
    public void SetContainerType(int value)
    {
        _obj.SetContainerType(value);
    }
}

/*=============ShiBoQiCtrl==============*/
public class CShiBoQiCtrl {
    private ShiBoQiCtrl _obj;
    public CShiBoQiCtrl(GameObject go) {
        _obj = go.AddComponent<ShiBoQiCtrl>();
    }

    public int GetID() { return _obj.GetInstanceID(); }
    public void InitPath(string screen,string focus) { _obj.InitPath(screen, focus);}
    public void SetBrigthness(float value){ _obj.SetBrigthness(value);}
    public void PowerClickSwitch(bool value){ _obj.PowerClickSwitch(value);}
    public void SetXShift(float value){ _obj.SetXShift(value); }
    public void SetYShift(float value) { _obj.SetYShift(value); }
    public void SetToXGain(float value) { _obj.SetToXGain(value); }
    public void SetToYGain(float value) { _obj.SetToYGain(value); }
    /// <summary>
    /// The returned float is whatever the component's method produces, handed back as is.
    /// </summary>
    public float SetSaoMiaoWeiTiaoRotate(float value) { return _obj.SetSaoMiaoWeiTiaoRotate(value); }
    public void SetReduction(int value) { _obj.SetReduction(value); }
    public float SetSaoMiaoFanWeiRotate(int value) { return _obj.SetSaoMiaoFanWeiRotate(value);}
    public void SetLinkStatus(int equip,bool xport, bool yport, bool onoff) {  _obj.SetLinkStatus(equip, xport, yport, onoff); }
    public void SetOscilloscopeComponent(string compId) {
        // Unlike its neighbours, this assigns a property on the component directly instead of
        // calling a method.
        _obj.OscilloscopeCompId = compId;
    }
    public void SetFocus(float value) { _obj.SetFocus(value); }
    public void SetFuZhuFocus(float value) { _obj.SetFuZhuFocus(value); }
}

/*=========SimpleEleUICtrl==============*/
public class CSimpleEleUICtrl {
    private SimpleEleUICtrl _obj;

    public CSimpleEleUICtrl(GameObject rootObject)
    {
        _obj = rootObject.AddComponent<SimpleEleUICtrl>();
    }
    public int GetID()
    {
        return _obj.GetInstanceID();
    }
    public void InitPath(string childPath)
    {
        _obj.InitPath(childPath);
    }
    public void SetChange(float angle, bool handrag)
    {
        _obj.SetChange(angle,handrag);
    }
    public void SetUIActive(bool value)
    {
        _obj.SetUIActive(value);
    }

}

/*============CSoundCtrl===============*/
public class CSoundCtrl{
    private SoundCtrl _obj;

    public CSoundCtrl(GameObject rootObject)
    {
        _obj = rootObject.AddComponent<SoundCtrl>();
    }
    public int GetID()
    {
        return _obj.GetInstanceID();
    }
    public void PlayAudioOnce(string audioId, float volume)
    {
        _obj.PlayAudioOnce(audioId,volume);
    }
    public void CreateAudioSource(string ASId)
    {
        // The ASId string is the key that the later setting, play, stop and remove calls pass
        // through unchanged to reach the same source.
        _obj.CreateAudioSource(ASId);
    }
    public void AudioSetting(string ASId, float volume, bool isloop)
    {
        _obj.AudioSetting(ASId,volume,isloop);
    }
    public void PlayAudio(string ASId, string audioId)
    {
        _obj.PlayAudio(ASId, audioId);
    }
    public void StopAudio(string ASId)
    {
        _obj.StopAudio(ASId);
    }
    public void RemoveAudioSource(string ASId)
    {
        _obj.RemoveAudioSource(ASId);
    }
}


}
