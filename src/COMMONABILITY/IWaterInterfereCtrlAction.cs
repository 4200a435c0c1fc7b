/*
 * Declares an ISRBindEntity contract: InitWater takes eight strings, SetStatus takes four bool
 * flags, and SetHzValue takes one float.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface IWaterInterfereCtrlAction : ISRBindEntity
    {
        void InitWater(string path, string nameL, string nameR, string Water_YS, string nameM, string mainCamera, string layer1, string layer2);
        void SetStatus(bool power, bool Lball, bool Rball, bool yanshe);
        void SetHzValue(float value);

    }
}
