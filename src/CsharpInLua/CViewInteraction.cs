/*
 * Lets box, ray and sphere view checks be called on an instance by passing each call to the static
 * ViewInteraction method of the same name. The arguments are passed on unchanged, except that
 * Camera.main is given as the camera. Each call returns that method's ulong list. No state is
 * kept.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix {
/*==============ViewInteraction=============*/
public class CViewInteraction {
    // 视线交互模块,路线拖拽射线交互，主观测面视线框交互
    public CViewInteraction() {
    }
    public int GetID() {
        // Always -1, because no GameObject is held here.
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
}
