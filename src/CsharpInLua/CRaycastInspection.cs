/*
 * Lua-facing wrapper that adds a RaycastInspection component to a GameObject or to a child found
 * by path, then forwards raycast tests and the inspection callback to it. If the child is missing,
 * an error is logged and no component is held, so GetID returns -10000 and the other calls do
 * nothing.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*============CRaycastInspection=============*/
internal class CRaycastInspection {
    private RaycastInspection obj;

    public CRaycastInspection(GameObject _obj,string path) {
        // An empty or null path puts the component on the given object itself.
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
}
