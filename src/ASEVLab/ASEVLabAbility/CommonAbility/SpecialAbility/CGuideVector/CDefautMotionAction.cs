/*
 * Builds motion objects tied to this ability's GameObject from three path strings and tracks each
 * one by the int ID it reports, so callers only hold that handle. An ID of int.MinValue marks a
 * failed build: it is returned to the caller but never stored. Removal tears the motion down
 * before dropping its entry.
 */
using ASETool;
using Autofac;
using System.Collections.Generic;
using SRInputInteractiveLib;
using LitJson;
using UnityEngine;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    internal class CDefautMotionAction : CommonAbilityBase, IDefautMotionAction, ISRBindEntity
    {
        private Dictionary<int, CDefautMotion> DefautList = new Dictionary<int, CDefautMotion>();


        public int InitMicroscopeDefautMotion(string path, string brownianpath, string linepath)
        {
            CDefautMotion def = new CDefautMotion(this.GO, path, brownianpath, linepath);

            if (def == null || def.GetID() == int.MinValue)
            {
                return int.MinValue;
            }
            // Dictionary.Add throws if two motions report the same ID.
            DefautList.Add(def.GetID(), def);
            return def.GetID();
        }
        public void RemoveDefautMotion(int id)
        {
            CDefautMotion motion = this.GetDefaut(id);
            if (motion != null)
            {
                motion.RemoveDefautMotion();
                DefautList.Remove(id);
            }
        }

        private CDefautMotion GetDefaut(int id)
        {
            if(!DefautList.ContainsKey(id))
            {
                return null;
            }
            return DefautList[id];
        }
    }
}
