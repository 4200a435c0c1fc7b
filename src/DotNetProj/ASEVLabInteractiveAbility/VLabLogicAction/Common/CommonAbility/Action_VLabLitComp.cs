/*
 * Registers light wrappers keyed by their GetID value. CreateLit builds a CVLabLitComp of the
 * requested type under the entity's agent and returns that key. Every other method looks the key
 * up first, returns false or does nothing for an unknown ID, and otherwise forwards the call. The
 * wrapper also returns false when an Init or SetLineWidth call does not match its kind of light.
 */
using ASETool;
using Autofac;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class Action_VLabLitComp : CommonAbilityBase, IVLabLitAction
    {
        Dictionary<int, CVLabLitComp> litDic = new Dictionary<int, CVLabLitComp>();
        public int CreateLit(ulong _entityId, string _path, int _type)
        {
            CVLabLitComp  lc=new CVLabLitComp(_type,EntityMgr.GetAgentById(_entityId).agentObj.transform, _path);
            // The wrapper reuses an existing component, so calling CreateLit twice with the same
            // entity, path and type gives the same instance ID, and Add throws ArgumentException.
            // A wrapper without a component is stored under -1.
            litDic.Add(lc.GetID(),lc);
            return lc.GetID();
        }

        public bool LaserLitInit(int _id, Color _laser = default, Color _normal = default, Color _angle = default, float _incidentR = 0.15F, float _reflectR = 0.1F, float _refractR = 0.15F, string _detectLayer = "", bool _internalUpdate = true, float _normalLineLengthParam = 1)
        {
            if (!litDic.ContainsKey(_id)) return false;
            return litDic[_id].LaserLitInit(_laser, _normal, _angle, _incidentR, _reflectR, _refractR, _detectLayer, _internalUpdate, _normalLineLengthParam);
        }

        public bool SingleColorLitInit(int _id, int _colorType, float _initialWidth = 0.025f, float _deltaWidth = 0.01f, string _detectLayer = "", bool _internalUpdate = true)
        {
            if (!litDic.ContainsKey(_id)) return false;

            // Both widths are clamped into [0.001, 10]: for example 0 becomes 0.001 and 25 becomes
            // 10. The white and laser paths pass widths through unclamped.
            _initialWidth = Mathf.Clamp(_initialWidth, 0.001f, 10.00f);
            _deltaWidth = Mathf.Clamp(_deltaWidth, 0.001f, 10.00f);
            return litDic[_id].SingleColorLitInit(_colorType, _initialWidth, _deltaWidth, _detectLayer, _internalUpdate);
        }


        public bool WhiteLitInit(int _id, float _initialWidth = 0.025f, float _deltaWidth = 0.01f, string _detectLayer = "", bool _internalUpdate = true)
        {
            if (!litDic.ContainsKey(_id)) return false;
            return litDic[_id].WhiteLitInit(_initialWidth, _deltaWidth, _detectLayer, _internalUpdate);
        }

        public bool SetLitRay(int _id, Vector3 sPos, Vector3 ePos)
        {
            if (!litDic.ContainsKey(_id)) return false;
            // False here covers both an unknown ID and a wrapper with no component.
            return litDic[_id].SetLitRay(sPos, ePos);
        }

        public bool SetLineWidth(int _id, float _w1 = 0.025F, float _w2 = 0.02F, float _w3 = 0.015F)
        {
            if (!litDic.ContainsKey(_id)) return false;
            // Also false when the stored light is not a laser.
            return litDic[_id].SetLineWidth(_w1, _w2, _w3);
        }

        public void SetOnOff(int _id, bool _b)
        {
            if(!litDic.ContainsKey(_id)) return;
            litDic[_id].SetOnOff(_b);
        }

        public void Pause(int _id, bool _t)
        {
            if (!litDic.ContainsKey(_id)) return;
            litDic[_id].Pause(_t);
        }

        public void LitDetectMethod(int _id)
        {
            if (!litDic.ContainsKey(_id)) return;
            litDic[_id].LitDetectMethod();
        }
        public void SetDetectFrequency(int _id, int _df)
        {
            if (!litDic.ContainsKey(_id)) return;
            litDic[_id].SetDetectFrequency(_df);
        }
    }
}
