/*
 * Declares an ISRBindEntity contract: InitCreate returns an int, and SetColor, the three
 * coefficient setters and Refresh each take an int id.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IPingMianJingAbilityAction:ISRBindEntity
    {
        int InitCreate(string path);
        void SetColor(int id, Color color);
        void SetReflectionCoefficient(int id, float value);
        void SetAlphaCoefficient(int id, float value);    
        void SetSaturationCoefficient(int id, float value);
        void Refresh(int id);
    }
}
