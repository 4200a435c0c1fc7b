/*
 * Keeps projectors keyed by the instance ID that each CProjectorComp reports. CreateProjector
 * builds one under the entity's agent from the two child paths, stores it and returns that key.
 * Every other method looks the key up first. An unknown key is ignored, or gives false for
 * SetProjectorSource, so callers must pass the value that CreateProjector returned.
 */
using ASETool;
using Autofac;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class Action_ProjectorComp : CommonAbilityBase, IProjectorCompAction
    {
        Dictionary<int, CProjectorComp> projectorDic = new Dictionary<int, CProjectorComp>();

        public int CreateProjector(ulong _entityID, string _fanguangjingPath, string _toujingPath)
        {
            CProjectorComp pc = new CProjectorComp(EntityMgr.GetAgentById(_entityID).agentObj.transform, _fanguangjingPath, _toujingPath);
            // Dictionary.Add throws ArgumentException when the ID is already a key, so a second
            // projector that reports the same ID cannot be registered.
            projectorDic.Add(pc.GetID(), pc);
            return pc.GetID();
        }

        public void SetClipPlane(int _id, float _near = 0.01f, float _far = 0.505f, float _fov = 40)
        {
            if (!projectorDic.ContainsKey(_id))
                return;

            projectorDic[_id].SetClipPlane(_near, _far, _fov);
        }

        public void SetCameraPlane(int _id, float _near = 0.01f, float _far = 0.505f, float _fov = 40)
        {
            if (!projectorDic.ContainsKey(_id))
                return;
            projectorDic[_id].SetCameraPlane(_near, _far, _fov);
        }

        public void RotChange(int _id, float _r)
        {
            if (!projectorDic.ContainsKey(_id))
                return;
            projectorDic[_id].RotChange(_r);
        }
        public void SetOnOff(int _id, bool _b)
        {
            if (!projectorDic.ContainsKey(_id))
                return;
            projectorDic[_id].SetOnOff(_b);
        }

        public void SetProjectorLayer(int _id, string _layer = "ProjectorObj", string _tag = "ProjectorTag")
        {
            if (!projectorDic.ContainsKey(_id))
                return;
            projectorDic[_id].SetProjectorLayer(_layer, _tag);
        }

        /// <summary>
        /// Returns false for an unknown projector ID or when the source entity's transform is null;
        /// otherwise it returns the projector's own result.
        /// </summary>
        public bool SetProjectorSource(int _id, ulong _otherEntityId)
        {
            if (!projectorDic.ContainsKey(_id))
                return false;
            // The source is another entity's agent object, resolved the same way as the
            // projector's own entity.
            var t = EntityMgr.GetAgentById(_otherEntityId).agentObj.transform;
            if (t == null)
                return false;
            return projectorDic[_id].SetProjectorSource(t);
        }

        public void SetProjectorRotation(int _id, Vector3 _rot)
        {
            if (!projectorDic.ContainsKey(_id))
                return;
            projectorDic[_id].SetProjectorRotation(_rot);
        }
    }
}
