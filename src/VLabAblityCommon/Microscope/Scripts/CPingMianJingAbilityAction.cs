/*
 * Keeps several CPingMianJingAbility objects for GO in a dictionary keyed by the id each reports,
 * and routes per-id setters to them. InitCreate registers an object only when its id is not
 * int.MinValue, which is also its failure return. Setters given an unknown id do nothing.
 */
namespace IxroTix
{
    using System.Collections.Generic;
    using ASETool;
    using Autofac;
    using UnityEngine;
    [RegisterAttribute(Singleton = false)]
    internal class CPingMianJingAbilityAction : CommonAbilityBase, IPingMianJingAbilityAction
    {
        private Dictionary<int, CPingMianJingAbility> PingList = new Dictionary<int, CPingMianJingAbility>();

        public int InitCreate(string path)
        {
            CPingMianJingAbility info = new CPingMianJingAbility(GO, path);
            // The object is added to PingList before Init runs; a second object reporting an id
            // already present makes Dictionary.Add throw.
            if (info != null && info.GetID() != int.MinValue)
            {
                this.PingList.Add(info.GetID(), info);
                info.Init();
                return info.GetID();
            }
            return int.MinValue;
        }

        public void SetAlphaCoefficient(int id, float value)
        {
            var info = this.GetInfo(id);
            if (info != null)
            {
                // Clamped to 0..1, so 1.4 becomes 1 and -0.2 becomes 0 before reaching the object.
                var v = Mathf.Clamp(value, 0f, 1f);
                info.SetAlphaCoefficient(v);
            }
        }

        public void SetColor(int id, Color color)
        {
            var info = this.GetInfo(id);
            if (info != null)
            {
                info.SetColor(color);
            }
        }

        public void SetReflectionCoefficient(int id, float value)
        {
            var info = this.GetInfo(id);
            if (info != null)
            {
                var v = Mathf.Clamp(value, 0f, 1f);
                info.SetReflectionCoefficient(v);
            }
        }

        public void SetSaturationCoefficient(int id, float value)
        {
            var info = this.GetInfo(id);
            if (info != null)
            {                
                // Passed through as given, with no clamping.
                info.SetSaturationCoefficient(value);
            }
        }

        public void Refresh(int id)
        {
            var info = this.GetInfo(id);
            if (info != null)
            {
                info.Refresh();
            }
        }

        /// <summary>
        /// Returns null for ids not in PingList, which the callers use to skip the call.
        /// </summary>
        private CPingMianJingAbility GetInfo(int id)
        {
            if (!this.PingList.ContainsKey(id))
            {
                return null;
            }
            return this.PingList[id];
        }
    }
}
