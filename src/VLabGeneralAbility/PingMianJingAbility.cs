/*
 * Drives a mirror or glass plate in two ways. Colour and the reflection, alpha and saturation
 * coefficients are pushed onto this renderer's material, but only when Refresh runs; the setters
 * just store values. A ReflectionCamera child created in Init is placed in LateUpdate at the main
 * camera's mirror image across the plane through this object with normal transform.up. Init must
 * run once before the camera or material does anything.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 平面镜/玻璃板：反射强度、透明度、饱和度与颜色写到材质上；子物体上的反射相机是主相机关于镜面的镜像
    /// （镜面过本物体位置，法线为 transform.up），物点 P 的虚像即 P 关于镜面的对称点
    /// </summary>
    public class PingMianJingAbility : MonoBehaviour
    {
        private Material _material;
        private Camera _reflectionCamera;
        private Color _color = Color.white;
        private float _reflection = 1;
        private float _alpha = 1;
        private float _saturation = 1;

        public void Init()
        {
            Renderer r = GetComponent<Renderer>();
            if (r == null)
            {
                Debug.LogError("PingMianJingAbility error : Renderer is null");
            }
            else
            {
                // Renderer.material gives this renderer its own material instance, so the
                // coefficients set here do not change other objects that share the asset.
                _material = r.material;
            }
            GameObject cam = new GameObject("ReflectionCamera");
            cam.transform.SetParent(transform, false);
            _reflectionCamera = cam.AddComponent<Camera>();
            // Refresh also places the new camera right away instead of waiting for the next
            // LateUpdate.
            Refresh();
        }

        public void SetColor(Color color)
        {
            _color = color;
        }

        public void SetReflectionCoefficient(float value)
        {
            _reflection = value;
        }

        public void SetAlphaCoefficient(float value)
        {
            _alpha = value;
        }

        public void SetSaturationCoefficient(float value)
        {
            _saturation = value;
        }

        public void Refresh()
        {
            if (_material != null)
            {
                _material.color = _color;
                _material.SetFloat("_Reflection", _reflection);
                _material.SetFloat("_Alpha", _alpha);
                _material.SetFloat("_Saturation", _saturation);
            }
            MirrorCamera();
        }

        private void LateUpdate()
        {
            MirrorCamera();
        }

        /// <summary>点 p 关于镜面的对称点</summary>
        private Vector3 Mirror(Vector3 p)
        {
            Vector3 n = transform.up;
            // Reflects p across the plane. Example: plane at the origin with up (0,1,0), and p =
            // (1,3,0); the dot product is 3, so the result is (1,-3,0).
            return p - 2 * Vector3.Dot(p - transform.position, n) * n;
        }

        private void MirrorCamera()
        {
            if (_reflectionCamera == null)
                return;
            Camera main = Camera.main;
            Vector3 n = transform.up;
            Transform t = main.transform;
            _reflectionCamera.transform.position = Mirror(t.position);
            // Forward and up are reflected across the same normal, so the camera looks at the
            // mirrored scene the way the main camera sees the real one.
            _reflectionCamera.transform.rotation = Quaternion.LookRotation(Vector3.Reflect(t.forward, n), Vector3.Reflect(t.up, n));
            // Only the field of view is copied; other camera settings stay at the new camera's
            // defaults.
            _reflectionCamera.fieldOfView = main.fieldOfView;
        }
    }
}
