/*
 * Declares an ISRBindEntity contract: Create returns bool, and SetRotateAngle takes no id.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface IXiaoCiZhenRotationAction : ISRBindEntity
    {
        bool Create(string path);
        void SetRotateAngle(float rotateAngle);
    }
}
