// Stand-in for UnityEngine.Camera: Camera.main is a perspective camera at (0, 0, -10) looking along +z
// onto a fixed 1920 x 1080 screen; WorldToScreenPoint projects for real (pixels, z = depth) and
// ScreenToWorldPoint is its inverse. Field of view, clip planes, culling mask (layers seen) and viewport rect
// are plain state.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static Camera s_Main;

        public static Camera main
        {
            get
            {
                if (s_Main == null)
                {
                    var go = new GameObject("Main Camera");
                    go.transform.position = new Vector3(0, 0, -10);
                    s_Main = go.AddComponent<Camera>();
                }
                return s_Main;
            }
        }

        public float fieldOfView { get; set; } = 60;
        public int cullingMask { get; set; } = -1;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public int pixelWidth => 1920;
        public int pixelHeight => 1080;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float half = pixelHeight / 2f, scale = half / (v.z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2));
            return new Vector3(pixelWidth / 2f + v.x * scale, half + v.y * scale, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float half = pixelHeight / 2f, scale = half / (position.z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2));
            var v = new Vector3((position.x - pixelWidth / 2f) / scale, (position.y - half) / scale, position.z);
            return transform.position + transform.rotation * v;
        }
    }
}
