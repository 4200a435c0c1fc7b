/*
 * Lua-facing wrapper that sets up a ReLitObj (refracting) or PolarizerObj component on an object
 * or on a child found by path. It then forwards initialisation, attenuation and
 * reflection-listening settings to that component. The type code given at construction fixes
 * objType, which Init passes on, and only the polarizer kind accepts SetAngle.
 */
using UnityEngine;
using VLabGeneralAbility.LitComp;

namespace IxroTix {
/*===========ReLitObj===========*/
internal class CReLitObj {
    private ReLitObj relitObj;
    private Transform root;
    public CReLitObj(Transform _tran, string _path, int _relitObjType = 0) {
        root = _tran;
        if (!string.IsNullOrEmpty (_path)) {
            root = VLabGeneralAbility.FindUtility.FindChild (root, _path);
        }
        // Only codes 0 and 1 set up a component; any other code leaves relitObj null, so Init
        // returns false.
        switch (_relitObjType) {
            case 0:
                // An existing component is reused rather than duplicated; GetComponent<ReLitObj>
                // also finds an existing PolarizerObj, because PolarizerObj is assignable to
                // ReLitObj, and that component is then set to Refract.
                relitObj = root.GetComponent<ReLitObj>();
                if (relitObj == null) relitObj = root.gameObject.AddComponent<ReLitObj>();
                relitObj.objType = ReLitObj.ObjType.Refract;
                break;
            case 1:
                relitObj = root.GetComponent<PolarizerObj>();
                if (relitObj == null) relitObj = root.gameObject.AddComponent<PolarizerObj>();
                relitObj.objType = ReLitObj.ObjType.Polarizer;
                break;
        }
    }
    public int GetID() {
        return relitObj.GetInstanceID ();
    }
    public bool Init(float _reflectPercent, float _refractPercent,int _medium = 0) {
        if (relitObj == null) return false;
        // Init needs a MeshFilter on the component's own object and returns false without one.
        MeshFilter filter = relitObj.GetComponent<MeshFilter> ();
        if (filter == null) return false;
        LitUtils.MediumType med = LitUtils.MediumType.Air;
        // Medium codes 0 to 4 map to Air, WaterSally, EvergreenPine, Glass and FaceGlass; any
        // other code falls back to Air, so 7 behaves like 0.
        switch (_medium) {
            case 0:
                med = LitUtils.MediumType.Air;
                break;
            case 1:
                med = LitUtils.MediumType.WaterSally;
                break;
            case 2:
                med = LitUtils.MediumType.EvergreenPine;
                break;
            case 3:
                med = LitUtils.MediumType.Glass;
                break;
            case 4:
                med = LitUtils.MediumType.FaceGlass;
                break;
            default:
                med = LitUtils.MediumType.Air;
                break;
        }
        return relitObj.Init (_reflectPercent,_refractPercent,filter,med,relitObj.objType);
    }
    public void SetListenReflectState(bool state) {
        relitObj.SetListenReflectState (state);
    }
    public void SetReflectAttenuation(float inside,float outer) {
        relitObj.SetReflectAttenuation (inside,outer);
    }
    public void SetRefractAttenuation(float inside) {
        relitObj.SetRefractAttenuation (inside);
    }
    public bool SetAngle(float _angle) {
        // Returns false for the refracting kind, or when no component exists.
        if (relitObj != null && (relitObj is PolarizerObj)) {
            return (relitObj as PolarizerObj).SetAngle (_angle);
        }
        return false;
    }
}
}
