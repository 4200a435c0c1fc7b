using System;
using System.Collections.Generic;
using UnityEngine;
using IxroTix ;
using UnityEngine.Events;
using VLabGeneralAbility;
using VLabGeneralAbility.LitComp;

namespace IxroTix {
/*============CRaycastInspection=============*/
internal class CRaycastInspection {
    private RaycastInspection obj;

    public CRaycastInspection(GameObject _obj,string path) {
        if (string.IsNullOrEmpty(path)) {
            obj = _obj.AddComponent<RaycastInspection>();
        } else {
            Transform child = FindUtility.FindChild (_obj.transform, path);
            if (child != null)
            {
                obj = child.gameObject.AddComponent<RaycastInspection>();
            }
            else {
                Debug.LogError (string.Format("RaycastInspection Create ERROR : 未能找到目标路径 = {0}",path));
            }
        }
    }
    public int GetID() {
        if (obj == null)
        {
            return -10000;
        }
        return obj.GetInstanceID();
    }
    public void RaycastTest(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) {
        if (obj != null) {
            obj.RaycastTest (origin, direction, maxDistance, layerMask);
        }
    }
    public void SetInspectionAction(Action<int,string,Vector3> act) {
        if (obj != null) {
            obj.SetInspectionAction (act);
        }
    }
}

/*============CRubHelpCtrl=============*/
public class CRubHelpCtrl {
    private RubHelpCtrl _obj;

    public CRubHelpCtrl(GameObject rootObject)
    {
        _obj = rootObject.AddComponent<RubHelpCtrl>();
    }
    public int GetID()
    {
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

/*==========RunState==========*/
public class CRunningStateCtrl {
    private IRunningStateControl _control;

    public CRunningStateCtrl()
    {
        if (_control == null)
        {
            _control = Autofac.ResolutionExtensions.Resolve<IRunningStateControl>(Autofac.DependencyInjection.Container);
        }
    }
    public int RunState {
        get {
            return (int)_control.RunState;
        }
        set {
            _control.RunState = (RunningState)value;
        }
    }
    public int RunSpeed
    {
        get
        {
            return _control.SpeedRate;
        }
        set
        {
            _control.SpeedRate = value;
        }
    }
    public void AddListenerOnChangeRunState(UnityAction<int> listener)
    {
        _control.AddListenerOnChangeRunState(listener);
    }
    public void RemoveListenerOnChangeRunState(UnityAction<int> listener)
    {
        _control.RemoveListenerOnChangeRunState(listener);
    }
    public void AddListenerOnChangeSpeedRate(UnityAction<int> listener)
    {
        _control.AddListenerOnChangeSpeedRate(listener);
    }
    public void RemoveListenerOnChangeSpeedRate(UnityAction<int> listener)
    {
        _control.RemoveListenerOnChangeSpeedRate(listener);
    }
    public void RegisterUpdateFunc(TimeRunningDelegate func)
    {
        _control.RegisterUpdateFunc(func);
    }
    public void RemoveUpdateFunc(TimeRunningDelegate func)
    {
        _control.RemoveUpdateFunc(func);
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
    public float SetSaoMiaoWeiTiaoRotate(float value) { return _obj.SetSaoMiaoWeiTiaoRotate(value); }
    public void SetReduction(int value) { _obj.SetReduction(value); }
    public float SetSaoMiaoFanWeiRotate(int value) { return _obj.SetSaoMiaoFanWeiRotate(value);}
    public void SetLinkStatus(int equip,bool xport, bool yport, bool onoff) {  _obj.SetLinkStatus(equip, xport, yport, onoff); }
    public void SetOscilloscopeComponent(string compId) {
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

/*============SkinnerdMeshAbility===============*/
internal class CSkinnerdMeshAbility {
    private SkinnerdMeshAbility skin;
    public CSkinnerdMeshAbility (GameObject obj,string path){
        Transform tran = obj.transform.Find (path);
        if (string.IsNullOrEmpty(path)) {
            // 未指定path 直接获取这一级
            if (CheckBUGToInit (obj.transform)) return;
            skin = obj.AddComponent<SkinnerdMeshAbility> ();
        } else {
            if(CheckBUGToInit(tran))return;
            skin = tran.gameObject.AddComponent<SkinnerdMeshAbility> ();
        }
    }
    public int GetID() {
        if (CheckBUGToSkin())
            return Int32.MinValue;
        return skin.GetInstanceID ();
    }
    public void InitSkinnedMesh() {
        if (CheckBUGToSkin())
            return;
        skin.InitSkinnedMesh ();
    }
    public void SetBlendShapes(int index,float value) {
        if (CheckBUGToSkin())
            return;
        skin.SetBlendShapes (index, value);
    }
    public bool CheckBUGToInit(Transform tran) {
        // 未查找 path 是否有错
        if (tran==null) {
            Debug.LogError ("CSkinnerdMeshAbility error : path is error  and  GameObject is null");
            return true;
        }
        // 检查是否已经初始化
        if (tran.GetComponent<SkinnerdMeshAbility> () != null) {
            Debug.LogError ("CSkinnerdMeshAbility error : SkinnerdMeshAbility is Already One");
            return true;
        }
        // 检查是否有待改变的 SkinnedMeshRenderer
        if (tran.GetComponent<SkinnedMeshRenderer> () == null) {
            Debug.LogError ("CSkinnerdMeshAbility error : SkinnedMeshRenderer is null");
            return true;
        }
        return false;
    }
    public bool CheckBUGToSkin() {
        // 未初始化
        if (skin == null) {
            Debug.LogError ("CSkinnerdMeshAbility  error :  skin is null ");
            return true;
        }
        return false;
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

/*=============TextMeshProCtrl================*/
internal class CTextMeshProCtrl {
    private TextMeshProCtrl obj;
    private GameObject textObj;
    public CTextMeshProCtrl (GameObject go,string TextPath){
        Transform tran = go.transform.Find (TextPath);
        if (string.IsNullOrEmpty(TextPath)) {
            // 未指定path 直接获取这一级
            if (CheckInitBUG (go.transform)) return;
            obj = go.AddComponent<TextMeshProCtrl> ();
            textObj = go;
            obj.Init (textObj);
        } else {
            if(CheckInitBUG(tran))return;
            obj = tran.gameObject.AddComponent<TextMeshProCtrl> ();
            textObj = tran.gameObject;
            obj.Init (textObj);
        }
    }
    public int GetID() {
        if (CheckBUG (0))
            return Int32.MinValue;
        return obj.GetInstanceID ();
    }
    public void SetFontColor(Color color) {
        if (CheckBUG (0))
            return;
        obj.SetFontColor(color);
    }
    public void SetFontSize(float fontSize) {
        if (CheckBUG (0))
            return;
        obj.SetFontSize(fontSize);
    }
    public void SetPosition(Vector3 pos) {
        if (CheckBUG (0))
            return;
        obj.SetPosition(pos);
    }
    public void SetRotation(float x, float y , float z, float w) {
        if (CheckBUG (0))
            return;
        obj.SetRotation(x,y,z,w);
    }
    public void SetEulerAngles(Vector3 euler) {
        if (CheckBUG (0))
            return;
        obj.SetEulerAngles(euler);
    }
    public void SetText(string text) {
        if (CheckBUG (0))
            return;
        obj.SetText(text);
    }
    public bool CheckInitBUG(Transform tran) {
        // 未查找 path 是否有错
        if (tran==null) {
            Debug.LogError ("CTextMeshProCtrl error : path is error  and  GameObject is null");
            return true;
        }
        return false;
    }
    public bool CheckBUG(int index) {
        switch (index) {
            case 0: // 检查cTextMeshPro 的状态：是否已初始化
                if (obj == null) {
                    Debug.LogError ("CTextMeshProCtrl error : obj is null");
                    return true;
                }
                break;
            default:
                break;
        }
        return false;
    }
}

/*===========TextureDisplay=============*/
public class CTextureDisplay {
    private TextureDisplay _obj;
    public CTextureDisplay(GameObject rootObject)
    {
        _obj = rootObject.AddComponent<TextureDisplay>();
    }
    public int GetID()
    {
        return _obj.GetInstanceID();
    }
    public bool BindTexture(string key, string path)
    {
        if (1 != key.Length)
        {
            Debug.LogError("BindTexture fail, 1 != key.Length ");
            return false;
        }
        return _obj.BindTexture(key[0], path);
    }
    public bool CreateDisplay(string id, int lenght)
    {
        return _obj.CreateDisplay(id, lenght);
    }
    public bool BindDisplay(string id, int indexId, string path) {
        return _obj.BindDisplay(id,indexId,path);
    }
    public void ShowDisplay(string id, string str)
    {
        _obj.ShowDisplay(id,str);
    }
}

/*===============TimeCtrlManager================*/
public class CTimeCtrl
{
    private TimeCtrlManager obj;
    public CTimeCtrl(GameObject go) {
        obj = go.AddComponent<TimeCtrlManager> ();
    }

    /// <summary>
    /// 添加计时器
    /// </summary>
    /// <returns>添加项的id</returns>
    /// <param name="start">start 延时start秒之后开始倒计时</param>
    /// <param name="interval">interval 计时器每隔interval，更新count计数器.</param>
    /// <param name="callback">Callback.</param>
    public int AddTimer(int start,int interval,Action<int> callback)
    {
        return obj.AddTimer(start,interval,callback);
    }

    public int GetID()
    {
        return obj.GetInstanceID();
    }

    public void RemoveTimer(int timeID)
    {
        obj.RemoveTimer(timeID);
    }
}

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
    public void SetEntireRotateCallback(ActionSix<string, string, Vector3,Vector3,float,bool> act) {
        _obj.SetEntireRotateCallback (act);
    }
}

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
    public void SetUIGearSliderProcessCallback(Action<float> act) {
        _obj.SetUIGearSliderProcessCallback(act);
    }
}

/*==============UIRotationValueDisplay=================*/
internal class CUIRotationValueDisplay {
    private UIRotationValueDisplay _obj;
    private GameObject elementObj;
    public CUIRotationValueDisplay(GameObject rootObject)
    {
        elementObj = rootObject;
        _obj = rootObject.AddComponent<UIRotationValueDisplay>();
    }
    public void Init(string elementPath,int rotatetypeValue,bool isLimitAngle,float startangle, float maxangle, bool isAngleOrPercent,Action<float,string> _luaactcallback)
    {
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        _obj.SetRootGameObject(elementObj);
        _obj.Init(elementPath, rotatetypeValue, isLimitAngle, startangle, maxangle, isAngleOrPercent, _luaactcallback);
    }
    public bool SetCircleRotation(Vector3 eulerAngles)
    {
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
        if (_obj == null)  _obj = elementObj.AddComponent<UIRotationValueDisplay>();
        return _obj.GetInstanceID();
    }
}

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
    public bool SetScrollbarAcitve(bool scrollbarScale) {
        return _obj.SetScrollbarAcitve(scrollbarScale);
    }
    public bool SetScrollbarTextActive(bool isActive) {
        return _obj.SetScrollbarTextActive(isActive);
    }
}

/*==============ViewInteraction=============*/
public class CViewInteraction {
    // 视线交互模块,路线拖拽射线交互，主观测面视线框交互
    public CViewInteraction() {
    }
    public int GetID() {
        return -1;
    }
    public List<ulong> ViewBoxInteraction(Camera _cam,Transform _trans, Vector3 _centerOffset,Vector3 _halfExtents,Quaternion _orientation,float _maxDistance,string _detectTag = ""){
        return VLabGeneralAbility.ViewInteraction.ViewInteraction.ViewBoxInteraction (Camera.main,_trans,_centerOffset,_halfExtents,_orientation,_maxDistance,_detectTag);
    }
    public List<ulong> ViewRayInteraction(Camera _cam,float _maxDist,string _detectTag = "") {
        return VLabGeneralAbility.ViewInteraction.ViewInteraction.ViewRayInteraction (Camera.main,_maxDist,_detectTag);
    }
    public List<ulong> ViewSphereInteraction(Camera _cam,Transform _trans,Vector3 _centerOffset,float _radius, float maxDistance,string _detectTag = "") {
        return VLabGeneralAbility.ViewInteraction.ViewInteraction.ViewSphereInteraction(Camera.main, _trans, _centerOffset,_radius, maxDistance, _detectTag);

    }
}

/*===============VLabJingDian=============*/
internal class CVLabJingDian {
    private GameObject rootGo;
    private BaseChargeComponent chargeComponent;
    public CVLabJingDian(GameObject gameObject, int objMaterialEnum, int labObjTypeEnum) {
        rootGo = gameObject;
        try {
            var mat = (EObjectMaterial)objMaterialEnum;
            if (mat == EObjectMaterial.Conductor) {
                chargeComponent = gameObject.AddComponent<ConductorChargeComponent> ();
            } else {
                chargeComponent = gameObject.AddComponent<NonconductorChargeComponent> ();
            }
            chargeComponent.LabObjType = labObjTypeEnum;
        }
        catch (Exception e) {
            Debug.LogErrorFormat ("CVLabJingDian Constructor error = {0}",e.Message);
        }
    }
    public BaseChargeComponent GetChargeComponent() {
        return chargeComponent;
    }
    public int GetID() {
        return rootGo != null ? rootGo.GetInstanceID():-1;
    }
}

}
