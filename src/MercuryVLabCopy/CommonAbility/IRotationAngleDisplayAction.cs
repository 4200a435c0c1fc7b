/*
 * Declares an ISRBindEntity contract: Create takes three paths and a full rotation, position and
 * scale and returns an int, and the setters take an int angleID.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IRotationAngleDisplayAction : ISRBindEntity
    {
        int Create(string parentPath, string ResPath, string imagePath, Quaternion rotation, Vector3 position, Vector3 scale);
        void SetAngleCanvasActive(int angleID, bool isActive);
        void SetAngle(int angleID, float process);
    }
}
