/*
 * Declares an ISRBindEntity contract: Create returns an int id, and RaycastTest takes an origin, a
 * direction, a maxDistance and an int layerMask.
 */
using ASETool;
using System;
using UnityEngine;
namespace IxroTix
{
    public interface IRaycastInspectionAction:ISRBindEntity
    {
        int Create(string path);
        void SetInspectionAction(int id, Action<int, string, Vector3> act);

        void RaycastTest(int id, Vector3 origin, Vector3 direction, float maxDistance, int layerMask);
    }

}
