/*
 * Adds a RotationAngleDisplay under the child at parentPath and sets it up from the resource and
 * image paths and the given rotation, position and scale. It then forwards angle and
 * canvas-visibility calls.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*============CRotationAngleDisplay============*/
public class CRotationAngleDisplay {
    private RotationAngleDisplay obj;
    public CRotationAngleDisplay(GameObject _obj,string parentPath,string ResPath,string imagePath,Quaternion rotation,Vector3 position,Vector3 scale) {
        // The child lookup is not checked for null here, so parentPath has to name an existing
        // child.
        obj = FindUtility.FindChild(_obj.transform,parentPath).gameObject.AddComponent<RotationAngleDisplay> ();
        obj.Init (ResPath, imagePath, rotation, position, scale);
    }
    public int GetID() {
        return obj.GetInstanceID();
    }
    public void SetAngle(float process) {
        obj.SetAngle (process);
    }
    public void SetAngleCanvasActive(bool isActive){
        obj.SetAngleCanvasActive (isActive);
    }
}

}
