/*
 * Wraps a GameObject for the Lua side and gives it a charge component. The material enum picks the
 * conductor or non-conductor component, and the lab object type is copied onto it. The other
 * methods return that component and an ID for the object.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*===============VLabJingDian=============*/
internal class CVLabJingDian {
    private GameObject rootGo;
    private BaseChargeComponent chargeComponent;
    public CVLabJingDian(GameObject gameObject, int objMaterialEnum, int labObjTypeEnum) {
        rootGo = gameObject;
        // Any exception is only logged, so chargeComponent can still be null after construction.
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
        // Unity's null check also treats a destroyed object as null, which gives -1.
        return rootGo != null ? rootGo.GetInstanceID():-1;
    }
}

}
