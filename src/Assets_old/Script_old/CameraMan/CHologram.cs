/*
 * Attaches a Hologram component to a root, or to the root's child at a path, and forwards screen
 * plane and camera settings to it. Each setter returns the component's own result, or false when
 * there is no component.
 */
using VLabGeneralAbility;
using VLabGeneralAbility.Hologram;

namespace IxroTix
{
    class CHologram
    {

        private Hologram projector = null;

        public CHologram(UnityEngine.Transform _root, string _CarPath)
        {
            UnityEngine.Transform _subchild = _root;

            if (!string.IsNullOrEmpty(_CarPath))
                _subchild = VLabGeneralAbility.FindUtility.FindChild(_root, _CarPath);

            // An inactive object is activated for the AddComponent call and switched back off
            // afterwards. This makes Unity run the new component's Awake at once instead of
            // deferring it until the object is next activated. An object that was already active
            // is left as it was.
            bool wasActive = true;
            if (_subchild.gameObject.activeSelf == false)
            {
                _subchild.gameObject.SetActive(true);
                wasActive = false;
            }

            projector = _subchild.gameObject.AddComponent<Hologram>();

            if (wasActive == false)
                _subchild.gameObject.SetActive(false);
        }

        public int GetID()
        {
            return projector != null ? projector.GetInstanceID() : -1;
        }

        public bool SetScreenPlaneRotate(UnityEngine.Vector3 angle)
        {
            if (projector != null)
                return projector.SetScreenPlaneRotate(angle);
            return false;
        }

        public bool SetScreenPlaneScale(float scale)
        {
            if (projector != null)
                return projector.SetScreenPlaneScale(scale);
            return false;
        }

        public bool SetCamFieldOfView(int value)
        {
            if (projector != null)
                return projector.SetCamFieldOfView(value);
            return false;
        }

        public bool SetScreenPlanePos(UnityEngine.Vector3 pos)
        {
            if (projector != null)
                return projector.SetScreenPlanePos(pos);
            return false;
        }

        public bool SetCamViewportRect(float x, float y)
        {
            if (projector != null)
                return projector.SetCamViewportRect(x, y);
            return false;
        }
    }
}
