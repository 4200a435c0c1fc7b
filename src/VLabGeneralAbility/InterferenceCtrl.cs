/*
 * Sets interference fringes through the Projector on this object. Pattern settings are written as
 * shader properties on the projector's material, while on/off and size act on the Projector
 * itself. InitInterference caches both, so it must run before any setter. With per-frame updating
 * on, Update raycasts along forward and fits the far clip plane to whatever the ray hits.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 光的干涉条纹：由本物体上的 Projector 投射。模式（0 双缝条纹，1 圆环）、条纹间距倍率（∝ 波长）、
    /// 强弱（对比度）、颜色、显示形式、强度衰减范围都写到投影材质上；开关与大小作用于 Projector。
    /// 朝向更新：沿 forward 在 maxDistance 内射线检测，命中则远裁剪面 = 命中距离 + farOffect，未命中则隐藏条纹。
    /// </summary>
    public class InterferenceCtrl : MonoBehaviour
    {
        private Projector _projector;
        private Material _material;
        private float _maxDistance;
        private bool _isUpdate;
        /// <summary>
        /// Stored switch state, so the per-frame raycast re-enables the projector only when it is
        /// switched on.
        /// </summary>
        private bool _isOpen = true;
        private float _farOffect;

        public void InitInterference(int mode, float maxDistance, bool isUpdate)
        {
            _projector = GetComponent<Projector>();
            // A projector without a material gets a new one built from the Projector/Interference
            // shader; otherwise the material already assigned is used.
            if (_projector.material == null)
                _projector.material = new Material(Shader.Find("Projector/Interference"));
            _material = _projector.material;
            _maxDistance = maxDistance;
            _isUpdate = isUpdate;
            SetInterferenceMode(mode);
        }

        public void SetInterferenceMode(int mode)
        {
            _material.SetFloat("_Mode", mode);
        }

        public void SetProjectorSize(float size)
        {
            _projector.orthographicSize = size;
        }

        public void SetProjectorSwitch(bool isOpen)
        {
            _isOpen = isOpen;
            _projector.enabled = isOpen;
        }

        public void SetFarOffect(float offect)
        {
            _farOffect = offect;
        }

        public void SetInterferenceStrength(float strength)
        {
            _material.SetFloat("_Strength", strength);
        }

        public void SetInterferenceColor(Color color)
        {
            _material.color = color;
        }

        public void SetInterferenceRate(float rate)
        {
            _material.SetFloat("_Rate", rate);
        }

        public void SetInterferenceShowMode(int mode)
        {
            _material.SetFloat("_ShowMode", mode);
        }

        public void SetInterferenceOffect(float offect)
        {
            _material.SetFloat("_Offect", offect);
        }

        public void UpdateProjectorDirection()
        {
            RaycastHit hit;
            bool isHit = Physics.Raycast(transform.position, transform.forward, out hit, _maxDistance);
            if (isHit)
                _projector.farClipPlane = hit.distance + _farOffect;
            _projector.enabled = _isOpen && isHit;
        }

        private void Update()
        {
            if (_isUpdate)
                UpdateProjectorDirection();
        }
    }
}
