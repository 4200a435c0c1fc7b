/*
 * Builds a child camera and a child screen-plane transform in Awake, and exposes setters for the
 * plane's rotation, scale and position and for the camera's field of view and viewport origin.
 * Each setter returns false and does nothing when its target is missing, for example before Awake
 * has run.
 */
using UnityEngine;

namespace VLabGeneralAbility.Hologram
{
    /// <summary>
    /// 全息投影：一台相机对准模型节点，其画面显示在投屏平面上（引擎里是 RenderTexture，这里是普通物体）。
    /// 相机在节点前方 CameraDistance 处看向节点，投屏平面在节点上方 ScreenHeight 处。
    /// </summary>
    public class Hologram : MonoBehaviour
    {
        private const float CameraDistance = 1f;
        private const float ScreenHeight = 1f;

        public Camera Cam { get; private set; }
        public Transform ScreenPlane { get; private set; }

        void Awake()
        {
            var cam = new GameObject("HologramCamera");
            cam.transform.SetParent(transform, false);
            // With the default local rotation the camera looks along the node's +z, so placing it
            // at −z points it at the node.
            cam.transform.localPosition = new Vector3(0, 0, -CameraDistance);
            Cam = cam.AddComponent<Camera>();

            var plane = new GameObject("HologramScreenPlane");
            plane.transform.SetParent(transform, false);
            plane.transform.localPosition = new Vector3(0, ScreenHeight, 0);
            ScreenPlane = plane.transform;
        }

        public bool SetScreenPlaneRotate(Vector3 angle)
        {
            if (ScreenPlane == null) return false;
            ScreenPlane.localEulerAngles = angle;
            return true;
        }

        public bool SetScreenPlaneScale(float scale)
        {
            if (ScreenPlane == null) return false;
            ScreenPlane.localScale = Vector3.one * scale;
            return true;
        }

        public bool SetCamFieldOfView(int value)
        {
            if (Cam == null) return false;
            Cam.fieldOfView = value;
            return true;
        }

        public bool SetScreenPlanePos(Vector3 pos)
        {
            if (ScreenPlane == null) return false;
            ScreenPlane.localPosition = pos;
            return true;
        }

        public bool SetCamViewportRect(float x, float y)
        {
            if (Cam == null) return false;
            // Only the viewport origin changes; width and height are kept from the current rect.
            Cam.rect = new Rect(x, y, Cam.rect.width, Cam.rect.height);
            return true;
        }
    }
}
