/*
 * Declares deforming a bound mesh at a point with a power, over either a radius or a length and
 * width, and resetting it.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IHaiMianMeshCtrlAction : ISRBindEntity
    {
        //绑定网格
        void InitMeshPath(string path);

        //形变
        void DeformMesh(Vector3 position, float power, float inRadius);
        void DeformSquareMesh(Vector3 relativePoint, float power, float length, float width);

        //重置网格
        void ResetMesh();
    }
}
