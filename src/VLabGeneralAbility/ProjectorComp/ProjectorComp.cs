/*
 * Controls a projector rig on a rotating mirror. Awake records the mirror's starting rotation and
 * creates a Projector and a Camera as children, so both follow the mirror's rotation. Later calls
 * set their clip planes, toggle both together, restrict which layer receives the projection, and
 * store the lens and source transforms. Every member that touches Projector or Camera relies on
 * Awake having run first.
 */
using UnityEngine;

namespace VLabGeneralAbility.ProjectorComp
{
    /// <summary>
    /// 投光镜：挂在反光镜（FanGuangJing）上，带一个投影器（Projector）和一台取景相机；
    /// 反光镜绕自身 X 轴转动，透镜（TouJing）与光源由外部指定。
    /// </summary>
    public class ProjectorComp : MonoBehaviour
    {
        private bool _onOff = true;
        private Quaternion _initRotation;

        /// <summary>透镜</summary>
        public Transform TouJing { get; set; }
        /// <summary>光源</summary>
        public Transform Source { get; private set; }
        public Projector Projector { get; private set; }
        public Camera Camera { get; private set; }
        /// <summary>反光镜角度 [0, 360)</summary>
        public float Angle { get; private set; }

        public bool OnOff
        {
            get { return _onOff; }
            set
            {
                _onOff = value;
                // The projector and the camera are always switched together with the flag.
                Projector.enabled = value;
                Camera.enabled = value;
            }
        }

        void Awake()
        {
            // RotChange applies angles relative to this rotation, so the mirror keeps its authored
            // pose at angle 0.
            _initRotation = transform.localRotation;
            var projector = new GameObject("Projector");
            projector.transform.SetParent(transform, false);
            Projector = projector.AddComponent<Projector>();
            var cam = new GameObject("ProjectorCamera");
            cam.transform.SetParent(transform, false);
            Camera = cam.AddComponent<Camera>();
        }

        public void SetClipPlane(float near, float far, float fov)
        {
            Projector.nearClipPlane = near;
            Projector.farClipPlane = far;
            Projector.fieldOfView = fov;
        }

        public void SetCameraPlane(float near, float far, float fov)
        {
            Camera.nearClipPlane = near;
            Camera.farClipPlane = far;
            Camera.fieldOfView = fov;
        }

        public void RotChange(float r)
        {
            // Example: -30 becomes 330 and 370 becomes 10. The turn is about the local X axis
            // after the initial rotation.
            Angle = Mathf.Repeat(r, 360);
            transform.localRotation = _initRotation * Quaternion.AngleAxis(Angle, Vector3.right);
        }

        /// <summary>只有标签为 tag 的物体（放到图层 layer 上）接收投影</summary>
        public void SetProjectorLayer(string layer, string tag)
        {
            int index = LayerMask.NameToLayer(layer);
            if (index < 0)
            {
                Debug.LogError("ProjectorComp SetProjectorLayer ERROR : 没有图层 = " + layer);
                return;
            }
            // Every object carrying the tag is moved onto the layer, replacing whatever layer it
            // had.
            foreach (var go in GameObject.FindGameObjectsWithTag(tag))
                go.layer = index;
            // The mask has every bit set except the chosen layer's, so only that layer receives
            // the projection. Example: layer 8 clears bit 8 only.
            Projector.ignoreLayers = ~(1 << index);
        }

        public bool SetProjectorSource(Transform source)
        {
            Source = source;
            // The source is only stored; nothing here positions the projector from it.
            return true;
        }

        public void SetProjectorRotation(Vector3 rot)
        {
            // This sets the projector child's own rotation, which stacks on top of the mirror
            // rotation set by RotChange.
            Projector.transform.localEulerAngles = rot;
        }
    }
}
