/*
 * Declares Init, which binds a body and two points with directions, step counts and a radius and
 * returns an int id that UpdateMesh takes.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IBezierPipeCtrlAction : ISRBindEntity
    {
        int Init(string path, string bodyGoPath, string point1Path, string point2Path
            , Vector3 point1Dir, Vector3 point2Dir, float cornerScale, int cornerStep
            , int circleStep, float radius, bool isUpdate);

        void UpdateMesh(int bezierId);
    }
}
