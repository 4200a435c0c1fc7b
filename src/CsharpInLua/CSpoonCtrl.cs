/*
 * Adds a SpoonCtrl component to the root object, forwards path setup, and reports the component's
 * instance id.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*==================SpoonCtrl===============*/
public class CSpoonCtrl {
    private SpoonCtrl _obj;

    public CSpoonCtrl(GameObject rootObject)
    {
        _obj = rootObject.AddComponent<SpoonCtrl>();
    }
    public int GetID()
    {
        return _obj.GetInstanceID();
    }
    public void InitPath(string _path)
    {
        _obj.InitPath(_path);
    }
}

}
