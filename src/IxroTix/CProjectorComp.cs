/*
 * Adds a ProjectorComp to a root transform or to a child at one path, and optionally links a
 * second child at another path as its TouJing. It forwards clip plane, camera plane, rotation,
 * on/off, layer and source settings. Every method checks that the component exists before
 * forwarding, and GetID returns -1 when it does not.
 */
using VLabGeneralAbility;
using UnityEngine;
using VLabGeneralAbility.ProjectorComp;

namespace IxroTix
{
    class CProjectorComp
    {
        private ProjectorComp projector = null;

        public CProjectorComp(Transform _root, string _fanguangjingPath, string _toujingPath)
        {
            Transform tran = _root;
            // An empty first path puts the component on _root itself.
            if (!string.IsNullOrEmpty(_fanguangjingPath))
            {
                tran = VLabGeneralAbility.FindUtility.FindChild(_root, _fanguangjingPath);
            }

            projector = tran.gameObject.AddComponent<ProjectorComp>();

            // Both paths are resolved from _root, not from the object that holds the component;
            // with an empty second path, TouJing is left unset here.
            if (!string.IsNullOrEmpty(_toujingPath))
            {
                projector.TouJing = VLabGeneralAbility.FindUtility.FindChild(_root, _toujingPath);
            }
        }

        public int GetID()
        {
            return projector != null ? projector.GetInstanceID() : -1;
        }

        /// <summary>
        /// The defaults (near 0.010, far 0.505, fov 40) are the same for SetClipPlane and
        /// SetCameraPlane.
        /// </summary>
        public void SetClipPlane(float _near = 0.010f, float _far = 0.505f, float _fov = 40f)
        {
            if (projector != null) projector.SetClipPlane(_near, _far, _fov);
        }

        public void SetCameraPlane(float _near = 0.010f, float _far = 0.505f, float _fov = 40f)
        {
            if (projector != null) projector.SetCameraPlane(_near, _far, _fov);
        }

        /// <summary>
        /// 旋转角度改变(0 - 360)
        /// </summary>
        /// <param name="_r"></param>
        public void RotChange(float _r)
        {
            if (projector != null) projector.RotChange(_r);
        }

        public void SetOnOff(bool _b)
        {
            if (projector != null) projector.OnOff = _b;
        }

        public void SetProjectorLayer(string _layer = "ProjectorObj", string _tag = "ProjectorTag")
        {
            if (projector != null) projector.SetProjectorLayer(_layer, _tag);
        }

        public bool SetProjectorSource(Transform _otherTrans)
        {
            // Returns false for a null source transform without calling the component.
            if (_otherTrans == null || projector == null) return false;
            return projector.SetProjectorSource(_otherTrans);
        }

        public void SetProjectorRotation(Vector3 _rot)
        {
            if (projector == null) return;
            projector.SetProjectorRotation(_rot);
        }
    }
}
