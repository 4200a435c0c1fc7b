/*
 * Jitters a material's main texture offset a little every frame to imitate Brownian motion.
 * InitMicroscopeDefautMotion takes the MeshRenderer material of the given object, remembers its
 * starting offset and starts the motion. RemoveDefautMotion stops the motion, restores that offset
 * and destroys the component.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 显微镜下的默认运动（布朗运动）：粒子贴图的 mainTextureOffset 每帧随机游走；移除时还原并删除组件
    /// </summary>
    public class MicroscopeDefautMotion : MonoBehaviour
    {
        private const float StepPerSecond = 0.05f;

        private GameObject _brownianObj;
        private GameObject _lineObj;
        private Material _material;
        private Vector2 _startOffset;
        private bool _moving;

        public void InitMicroscopeDefautMotion(GameObject brownianObj, GameObject lineObj)
        {
            _brownianObj = brownianObj;
            _lineObj = lineObj;
            _material = _brownianObj.GetComponent<MeshRenderer>().material;
            _startOffset = _material.mainTextureOffset;
            _moving = true;
        }

        public void RemoveDefautMotion()
        {
            _moving = false;
            _material.mainTextureOffset = _startOffset;
            Destroy(this);
        }

        void Update()
        {
            // Before Init runs, _moving is false, so Update does nothing.
            if (!_moving)
                return;
            // Each axis moves by a uniform random amount within ±0.05 × deltaTime, which is about
            // ±0.0008 at 60 fps, so the offset wanders with no preferred direction.
            float step = StepPerSecond * Time.deltaTime;
            _material.mainTextureOffset += new Vector2(Random.Range(-step, step), Random.Range(-step, step));
        }
    }
}
