/*
 * Declares an ISRBindEntity contract: Create returns an int, and the pressure and release setters
 * take an int springid.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface ISpringAbilityAction:ISRBindEntity
    {
        int Create(string path, float maxPressure, Vector3 pullPos, Vector3 hitPos);
        void SetPressureSpring(int springid, float pressure);
        void SetReleaseSpring(int springid);
    }
}
