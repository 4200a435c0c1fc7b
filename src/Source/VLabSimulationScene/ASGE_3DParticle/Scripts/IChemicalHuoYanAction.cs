/*
 * Declares fires created from a path and a type and addressed by int id for scaling, prefab change
 * and removal. HasFire takes no id.
 */
using ASETool;
using System;

namespace IxroTix
{
    public interface IChemicalHuoYanAction : ISRBindEntity
    {
        int CreateFire(string path, int type);

        void DestroyFire(int id);

        void ModifyFireScale(int id, float value);

        void ModifyFirePrefab(int id, String value);

        void DeletcPhenomenonProcessor(int id);

        bool HasFire();
    }
}
