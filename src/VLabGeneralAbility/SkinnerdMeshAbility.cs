/*
 * Sets blend-shape weights on this object's SkinnedMeshRenderer. InitSkinnedMesh must cache the
 * renderer before any SetBlendShapes call.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 蒙皮网格：设置本物体 SkinnedMeshRenderer 的融合变形权重（0-100）
    /// </summary>
    public class SkinnerdMeshAbility : MonoBehaviour
    {
        private SkinnedMeshRenderer _skin;

        public void InitSkinnedMesh()
        {
            _skin = GetComponent<SkinnedMeshRenderer>();
        }

        public void SetBlendShapes(int index, float value)
        {
            _skin.SetBlendShapeWeight(index, value);
        }
    }
}
