/*
 * Gives an entity the fire-effect ability by attaching a ChemicalHuoYanAgent to its GameObject and
 * forwarding every fire call to that agent. Bind has to run first, because every other method
 * dereferences the agent that Bind sets.
 */
using ASETool;
using UnityEngine;

namespace IxroTix.AgentComponentLogic.Implement
{
    [Autofac.Register(Singleton = false)]
    class CChemicalHuoYanAction : CommonAbilityBase, IChemicalHuoYanAction, ISRBindEntity
    {
        private VLabGeneralAbility.ChemicalHuoYanAgent _agent;

        /// <summary>
        /// Reuses an agent already on the GameObject and adds one only when none is present, so
        /// binding again does not stack components. The return value is base.Bind's result,
        /// whatever happens to the agent.
        /// </summary>
        public override bool Bind(ulong entityID)
        {
            bool ok = base.Bind(entityID);
            _agent = GO.GetComponent<VLabGeneralAbility.ChemicalHuoYanAgent>();
            if (null == _agent)
            {
                _agent = GO.AddComponent<VLabGeneralAbility.ChemicalHuoYanAgent>();
            }
            return ok;
        }

        public int CreateFire(string path, int type)
        {
            return _agent.CreateFire(path, type);
        }

        public void DestroyFire(int id)
        {
            _agent.DestroyFire(id);
        }

        public void ModifyFireScale(int id, float value)
        {
            _agent.ModifyFireScale(id, value);
        }

        public void ModifyFirePrefab(int id, string value)
        {
            _agent.ModifyFirePrefab(id, value);
        }


        public void DeletcPhenomenonProcessor(int id)
        {
            _agent.DeletcPhenomenonProcessor(id);
        }

        public bool HasFire()
        {
            return _agent.HasFire();
        }
    }
}
