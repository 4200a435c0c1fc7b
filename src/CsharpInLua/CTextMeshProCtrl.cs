/*
 * Adds a TextMeshProCtrl to an object, or to a child found with Transform.Find, and initialises it
 * with that target. The setters then forward font colour, size, position, rotation and text. If
 * the child is missing, the error is logged and obj stays null, so every later call logs "obj is
 * null" and returns, and GetID gives Int32.MinValue.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*=============TextMeshProCtrl================*/
internal class CTextMeshProCtrl {
    private TextMeshProCtrl obj;
    private GameObject textObj;
    public CTextMeshProCtrl (GameObject go,string TextPath){
        Transform tran = go.transform.Find (TextPath);
        // An empty or null path targets the given object. No check is made for an existing
        // TextMeshProCtrl, so a second wrapper on the same target adds a second component.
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
    /// <summary>
    /// Only index 0 has a check, for whether obj exists; any other index skips the checks and
    /// returns false.
    /// </summary>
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

}
