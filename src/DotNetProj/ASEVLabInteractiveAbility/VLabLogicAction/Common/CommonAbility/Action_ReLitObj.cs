/*
 * Creates CReLitObj objects on entity agents and stores them by ID. Later calls use that ID to
 * toggle reflect listening, set attenuation or set an angle. Creation passes the object type to
 * the constructor, then the reflect and refract percentages and the medium type to Init.
 */
using ASETool;
using Autofac;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class Action_ReLitObj : CommonAbilityBase, IReLitObjAction
    {
        Dictionary<int, CReLitObj> relitObjDic = new Dictionary<int, CReLitObj>();

        /// <summary>
        /// _relitObjType defaults to 0 and goes only to the constructor; the other three values are
        /// applied through Init after construction.
        /// </summary>
        public int AddRelitObjComp(ulong _entityId, string _compPath, float _reflectPercent, float _refractPercent, int _mediumType, int _relitObjType = 0)
        {
            CReLitObj relitObj = new CReLitObj(EntityMgr.GetAgentById(_entityId).agentObj.transform, _compPath, _relitObjType);
            if (relitObj == null) return -1;
            relitObj.Init(_reflectPercent, _refractPercent, _mediumType);
            // If the ID is already stored, the earlier object stays mapped. The new one is still
            // initialised and its ID returned, so that ID reaches the earlier object.
            if (!relitObjDic.ContainsKey(relitObj.GetID()))
                relitObjDic.Add(relitObj.GetID(), relitObj);
            return relitObj.GetID();
        }

        public void SetListenReflectState(int _id, bool state)
        {
            if (relitObjDic.ContainsKey(_id))
            {
                relitObjDic[_id].SetListenReflectState(state);
            }
        }

        public void SetReflectAttenuation(int _id, float inside, float outer)
        {
            if (relitObjDic.ContainsKey(_id))
            {
                relitObjDic[_id].SetReflectAttenuation(inside, outer);
            }
        }

        public void SetRefractAttenuation(int _id, float inside)
        {
            if (relitObjDic.ContainsKey(_id))
            {
                relitObjDic[_id].SetRefractAttenuation(inside);
            }
        }

        /// <summary>
        /// Returns whatever CReLitObj.SetAngle reports, or false for an unknown ID, so a false
        /// result alone does not tell the two cases apart.
        /// </summary>
        public bool SetAngle(int _id, float _angle)
        {
            if (relitObjDic.ContainsKey(_id))
            {
                return relitObjDic[_id].SetAngle(_angle);
            }
            return false;
        }
    }
}
