using UnityEngine;

namespace NDVLab.LabFramework
{
    /// <summary>
    /// 场景物体管理：按 guid 找物体
    /// </summary>
    public interface IVLabSceneMgr
    {
        /// <summary>
        /// guid 对应的物体，没有时为 null
        /// </summary>
        GameObject GetObjectByGuid(string guid);
    }
}
