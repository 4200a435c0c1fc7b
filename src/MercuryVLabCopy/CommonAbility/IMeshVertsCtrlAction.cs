/*
 * Declares an ISRBindEntity contract: Init returns an int, and both vertex methods take an int
 * meshID and a Vector3 array.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    /// <summary>
    /// 获取mesh点
    /// </summary>
    public interface IMeshVertsCtrlAction : ISRBindEntity
    {
        int Init(string path);
        Vector3[] GetMeshVertices(int meshID);

        void SetMeshVertices(int meshID, Vector3[] verts);
    }
}
