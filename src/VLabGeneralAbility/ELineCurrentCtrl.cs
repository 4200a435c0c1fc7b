/*
 * Scrolls the wire material's main texture along x at a rate set by a signed current value.
 * SetCurrentDir only stages the value, and UpdateCurrentStatus makes it the active one. Update
 * then adds current × deltaTime to the texture offset each frame. A current of zero, or no
 * renderer found, means no scrolling.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 电流线：导线材质的贴图沿 x 滚动表示电流。SetCurrentDir 记下带符号的值（正负为方向，0 为无电流，大小为速度），
    /// UpdateCurrentStatus 生效；每帧贴图偏移 x 前进 值·Time.deltaTime。
    /// </summary>
    public class ELineCurrentCtrl : MonoBehaviour
    {
        private Renderer wire;
        /// <summary>
        /// The staged value, kept here until UpdateCurrentStatus copies it into current.
        /// </summary>
        private float pending;
        private float current;

        public void InitPath(string path)
        {
            Transform t = FindUtility.FindChild(transform, path);
            wire = t == null ? null : t.GetComponent<Renderer>();
            if (wire == null)
                Debug.LogError("ELineCurrentCtrl error : no Renderer at " + path);
        }

        public void UpdateCurrentStatus()
        {
            current = pending;
        }

        public void SetCurrentDir(float value)
        {
            pending = value;
        }

        /// <summary>贴图密度：材质主贴图的 x 向重复次数</summary>
        public void SetMatTilling(float tiling)
        {
            // Renderer.material gives this renderer its own material instance, so tiling and
            // scrolling affect only this wire. The y scale is kept as it was.
            if (wire != null)
                wire.material.mainTextureScale = new Vector2(tiling, wire.material.mainTextureScale.y);
        }

        private void Update()
        {
            if (wire == null || current == 0)
                return;
            Vector2 offset = wire.material.mainTextureOffset;
            // Example: a current of 2 at a deltaTime of 0.02 moves the offset by 0.04 per frame,
            // and a negative current runs the other way.
            wire.material.mainTextureOffset = new Vector2(offset.x + current * Time.deltaTime, offset.y);
        }
    }
}
