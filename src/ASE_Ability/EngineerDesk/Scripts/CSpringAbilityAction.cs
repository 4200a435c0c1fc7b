/*
 * Creates spring abilities and keeps each one under the ID it reports, so later pressure and
 * release calls can reach it by that ID. Create must run first, and it returns 0 when the spring
 * reports int.MinValue. The other methods do nothing when given an unknown ID.
 */
namespace IxroTix
{
    using System.Collections.Generic;
    using ASETool;
    using Autofac;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class CSpringAbilityAction : CommonAbilityBase, ISpringAbilityAction
    {
        /// <summary>
        /// Holds only springs whose reported ID is not int.MinValue. Nothing here ever removes an
        /// entry.
        /// </summary>
        private Dictionary<int, CSpringAbility> _col = new Dictionary<int, CSpringAbility>();

        public int Create(string path, float maxPressure, Vector3 pullPos, Vector3 hitPos)
        {
            CSpringAbility spring = new CSpringAbility(GO, path);
            if (spring != null && spring.GetID() != int.MinValue)
            {
                // The spring is stored before Init runs on it, and Dictionary.Add throws if
                // another spring already reported the same ID.
                _col.Add(spring.GetID(), spring);
                spring.Init(maxPressure, pullPos, hitPos);
                return spring.GetID();
            }
            return 0;
        }

        public void SetPressureSpring(int springid, float pressure)
        {
            CSpringAbility spring = GetSpring(springid);
            if (spring != null)
            {
                spring.SetPressureSpring(pressure);
            }
        }

        public void SetReleaseSpring(int springid)
        {
            CSpringAbility spring = GetSpring(springid);
            if (spring != null)
            {
                spring.SetReleaseSpring();
            }
        }

        protected CSpringAbility GetSpring(int ID)
        {
            CSpringAbility spring = null;
            _col.TryGetValue(ID, out spring);
            return spring;
        }
    }
}
