/*
 * Declares an ISRBindEntity contract where Init returns an int and every later member takes an int
 * id, and five of them also take an int position. SetHandOfLineShock defaults moveMode and
 * isReduct to false and speed to 0.12.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface ILongLineAbilityAction:ISRBindEntity
    {
        int Init(string path, string lineDict, int lineShock);
        void SetHandOfLineShock(int id, int position, float zhenFu, int handDict, bool moveMode = false, float speed = 0.12F, bool isReduct = false);
        void RemoveHandOfLineShock(int id, int position);
        void SetLineZhenFu(int id, int position, float zhenFu);
        void StartZhenDong(int id);
        void StopZhenDong(int id);
        Vector3 GetHandofDiection(int id, int position);
        Vector3 GetHandofPosition(int id, int position);
        Vector3 GetAnyPosition(int id);
        void SetAnyPosition(int id, float value);
    }
}
