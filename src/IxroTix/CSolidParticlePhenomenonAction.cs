/*
 * Adds a solid-particle phenomenon component to the bound object and passes it the list of
 * phenomenon types; Dispose forwards to that component when one was added.
 */
using System.Collections.Generic;
using ASETool;
using ASEAgentClipObject;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class CSolidParticlePhenomenonAction
        : CommonAbilityBase, ISolidParticlePhenomenonAction, ISRBindEntity
    {
        SolidParticlePhenomenon spp;
        public void Dispose()
        {
            spp?.Dispose();
        }

        public bool SetPhenomenonTypes(List<string> types)
        {
            if (null == GO)
            {
                Debug.LogError("GO is Null!");
                return false;
            }
            // Each call adds another component, and only the newest is kept in spp.
            spp = GO.AddComponent<SolidParticlePhenomenon>();
            if(null == spp)
            {
                return false;
            }

            return spp.SetPhenomenonTypes(types);
        }
    }
}
