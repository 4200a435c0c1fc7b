/*
 * Declares creating an instance from a path and rotating it by an angle through its int id.
 */
using VLabGeneralAbility;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IBoPianAction : ISRBindEntity
    {
        int Create(string path);
        void PaillonsRotateV2(int ID, float RotateAngle);
    }

}
