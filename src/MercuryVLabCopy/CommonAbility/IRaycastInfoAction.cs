/*
 * Declares an ISRBindEntity contract: Create takes an int entityID and a path, and the callback
 * receives an int, a string and a Vector3.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IRaycastInfoAction :ISRBindEntity
    {
        void Create(int entityID, string path);

        void SetRaycastInfoCallback(System.Action<int, string, Vector3> act);
    }
}
