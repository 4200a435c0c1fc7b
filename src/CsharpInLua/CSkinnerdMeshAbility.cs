/*
 * Adds a SkinnerdMeshAbility component to an object, or to a child found with Transform.Find,
 * after checking that the target exists, has no such component yet and has a SkinnedMeshRenderer.
 * When a check fails, an error is logged and no component is held. Later calls then log again and
 * do nothing, and GetID returns Int32.MinValue.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*============SkinnerdMeshAbility===============*/
internal class CSkinnerdMeshAbility {
    private SkinnerdMeshAbility skin;
    public CSkinnerdMeshAbility (GameObject obj,string path){
        // Transform.Find takes a direct child name or a slash-separated path; it does not search
        // deeper levels by name.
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

}
