/*
 * Creates a camera entry from a path, then reads its position, angles, rotation and field of view
 * by an int id.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface ICameraInfoCtrlAction : ISRBindEntity
    {
        int Create(string path);

        Vector3 GetCameraPosition(int id);

        Vector3 GetCameraEulerAngles(int id);

        Quaternion GetCameraRotation(int id);

        float GetCameraFieldOfView(int id);
    }
}
