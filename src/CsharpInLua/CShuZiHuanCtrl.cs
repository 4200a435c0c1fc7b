/*
 * Adds a ShuZiHuanCtrl component to the child at shuZiHuanPath and exposes its power flag, number
 * and power value as read-write properties.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*============ShuZiHuanCtrl==============*/
public class CShuZiHuanCtrl {
    private ShuZiHuanCtrl obj;
    public CShuZiHuanCtrl (GameObject go,string shuZiHuanPath){
        obj = FindUtility.FindChild (go.transform, shuZiHuanPath).gameObject.AddComponent<ShuZiHuanCtrl>();
    }
    public bool IsPowerOn{
        get {
            return obj.IsPowerOn;
        }
        set {
            obj.IsPowerOn = value;
        }
    }
    public int Num {
        get {
            return obj.Num;
        }
        set {
            obj.Num = value;
        }
    }
    public float Power {
        get {
            return obj.Power;
        }
        set {
            obj.Power = value;
        }
    }
    public int GetID() {
        return obj.GetInstanceID ();
    }
    public void Init() {
        // Init passes the component its own transform as the root.
        obj.Init (obj.transform);
    }
}

}
