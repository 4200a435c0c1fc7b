/*
 * Declares one shape built from a path and a length, width and height, which can be resized later.
 * Its material and collider state can be set, and its point positions are written or read as
 * Vector3 arrays.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IDrawZhiDaiAction : ISRBindEntity
    {
        void Init(string path, float lenght, float wide, float high);
        void SetChangeSize(float lenght, float wide, float high);
        void SetMaterial(Material mat);
        void SetColliderState(bool enabled);

        void ClearPosition();

        void SetAllPosition(Vector3[] list);

        Vector3[] GetAllPointPosition();
    }
}
