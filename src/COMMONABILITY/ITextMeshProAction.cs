/*
 * Declares an ISRBindEntity contract where Creat returns an int and each setter takes an int
 * textID. SetRotation takes four separate floats x, y, z and w, while SetEulerAngles takes a
 * Vector3.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface ITextMeshProAction:ISRBindEntity
    {
        int Creat(string TextPath);
        void SetPosition(int textID, Vector3 pos);
        void SetRotation(int textID, float x, float y, float z, float w);
        void SetEulerAngles(int textID, Vector3 euler);
        void SetText(int textID, string text);
        void SetFontSize(int textID, float fontSize);
        void SetFontColor(int textID, Color color);
    }
}
