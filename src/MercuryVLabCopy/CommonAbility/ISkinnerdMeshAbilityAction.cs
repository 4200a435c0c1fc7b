/*
 * Declares an ISRBindEntity contract: InitSkinnedMesh returns an int, and SetBlendShapes sets a
 * float at an int index.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface ISkinnerdMeshAbilityAction:ISRBindEntity
    {
        int InitSkinnedMesh(string path);
        void SetBlendShapes(int id, int index, float value);
    }
}
