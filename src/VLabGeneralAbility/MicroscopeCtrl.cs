/*
 * Simulates a microscope eyepiece with a child camera. InitMicroscope creates the camera disabled
 * and applies defaults, SetMicroscopeEffect picks a target child and switches the camera on, and
 * the Adjust methods change zoom, blur, colours, locus mode and viewport. Blur, background colour
 * and locus mode go to the material on this object's own renderer, while the cell colour goes to
 * the target's renderer. While the locus is on, Update records the target's position each frame
 * and drops entries older than the locus time. InitMicroscope must come first, because the zoom,
 * viewport and effect methods use the camera it creates.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 显微镜目镜视角：视角相机（子物体）看着切片上的目标物体，倍数决定视野（FOV = 基础视野 / 倍数），
    /// 另有模糊值、背景与细胞颜色、视窗位置（视口单位），以及切片移动轨迹（开启后每帧记录目标位置，存活 locusTime 秒）
    /// </summary>
    public class MicroscopeCtrl : MonoBehaviour
    {
        private const float BaseFov = 60;

        private Camera _viewCamera;
        private float _multiple;
        private int _blurSize;
        private Color _bgColor;
        private Color _cellColor;
        private int _locusMode;
        private float _locusTime;
        private bool _locusOpen;
        private readonly List<KeyValuePair<float, Vector3>> _locus = new List<KeyValuePair<float, Vector3>>();

        public bool EffectOn { get; private set; }
        public Transform Target { get; private set; }

        /// <summary>轨迹上仍存活的点（世界坐标，旧的在前）</summary>
        public List<Vector3> Locus => _locus.ConvertAll(p => p.Value);

        public void InitMicroscope()
        {
            GameObject cam = new GameObject("MicroscopeCamera");
            cam.transform.SetParent(transform, false);
            _viewCamera = cam.AddComponent<Camera>();
            _viewCamera.enabled = false;
            _locusTime = 1;
            // The defaults are zoom 1 (a 60° field), no blur, white colours and the locus off.
            // Target is still null here, so only the background colour is applied.
            AdjustMicroscopeMultiple(1);
            AdjustBlurSize(0);
            AdjustBrightness(Color.white, Color.white);
            AdjustLocusSwitch(false);
        }

        public void SetMicroscopeEffect(string subpath)
        {
            Target = FindUtility.FindChild(transform, subpath);
            EffectOn = true;
            _viewCamera.enabled = true;
            // Re-applying the stored colours paints the newly chosen target with the cell colour.
            AdjustBrightness(_bgColor, _cellColor);
        }

        public void RemoveMicroscopeEffect()
        {
            EffectOn = false;
            _viewCamera.enabled = false;
        }

        public void AdjustBlurSize(int valus)
        {
            _blurSize = valus;
            Material m = ViewMaterial();
            if (m != null)
                m.SetFloat("_BlurSize", _blurSize);
        }

        public void AdjustBrightness(Color bgColor, Color cellColor)
        {
            _bgColor = bgColor;
            _cellColor = cellColor;
            Material m = ViewMaterial();
            if (m != null)
                m.color = _bgColor;
            Renderer cell = Target == null ? null : Target.GetComponent<Renderer>();
            if (cell != null)
                cell.material.color = _cellColor;
        }

        public void AdjustLocusMode(int mode)
        {
            _locusMode = mode;
            Material m = ViewMaterial();
            if (m != null)
                m.SetFloat("_LocusMode", _locusMode);
        }

        public void AdjustLocusTime(float time)
        {
            _locusTime = time;
        }

        public void AdjustMicroscopeMultiple(float multiple)
        {
            _multiple = multiple;
            // The field of view shrinks with magnification: 4× gives 60 / 4 = 15°.
            _viewCamera.fieldOfView = BaseFov / _multiple;
        }

        public void AdjustViewOffect(Vector4 offect)
        {
            // x and y place the view's corner, and z and w give its width and height, all in 0–1
            // viewport units.
            _viewCamera.rect = new Rect(offect.x, offect.y, offect.z, offect.w);
        }

        public void AdjustLocusSwitch(bool open)
        {
            _locusOpen = open;
            // Closing the locus discards the recorded points, so reopening starts a new trail.
            if (!open)
                _locus.Clear();
        }

        private void Update()
        {
            if (!_locusOpen || Target == null)
                return;
            _locus.Add(new KeyValuePair<float, Vector3>(Time.time, Target.position));
            // Points are pruned each frame after the new one is added, so with the default 1 s
            // only about the last second stays. Lowering the time trims older points on the next
            // frame.
            _locus.RemoveAll(p => Time.time - p.Key > _locusTime);
        }

        // 目镜视野的材质（本物体的 Renderer），没有则为 null
        private Material ViewMaterial()
        {
            Renderer r = GetComponent<Renderer>();
            // Renderer.material gives this renderer its own material instance, so edits do not
            // reach the shared asset. Without a renderer, the material settings are only stored.
            return r == null ? null : r.material;
        }
    }
}
