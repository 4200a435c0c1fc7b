/*
 * Declares an ISRBindEntity contract: Create returns an int, and SetColor takes an int dengID and
 * a Color.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface IZhiShiDengAction:ISRBindEntity
    {
        int Create(string path);
        void SetColor(int dengID, Color color);
    }
}
