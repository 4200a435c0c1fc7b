/*
 * Adds a VLabRope component to a root object or a child found by path. It then builds QuickRope
 * ropes under that component with box, capsule or sphere collider settings, and forwards length,
 * collider height, extend or retract, body and package-name calls. Every method except GetID first
 * checks that the component exists. Each Create method makes a new child object for its rope, so
 * repeated calls add several ropes under the same component.
 */
using VLabGeneralAbility;
using PicoGames.QuickRopes;
using UnityEngine;
using VLabGeneralAbility.Rope;

namespace SRVLAdapter.VLab
{
    public class CVLabRope
    {
        private VLabRope _rope;
        public CVLabRope(GameObject rootObject, string path)
        {
            GameObject obj = rootObject;
            // An empty path attaches the component to rootObject itself.
            if (!string.IsNullOrEmpty(path))
            {
                obj = FindUtility.FindChildGameObject(rootObject.transform, path);
            }
            this._rope = obj.AddComponent<VLabRope>();
        }
        public int GetID()
        {
            return _rope.GetInstanceID();
        }

        public void ChangeLength(float _targetLength)
        {
            if (this._rope == null) return;
            this._rope.ChangeLength(_targetLength);
        }

        public void ResizeColliderHeight(float _h)
        {
            if (this._rope == null) return;
            this._rope.ResizeColliderHeight(_h);
        }

        /// <summary>
        /// Parameters after _size go to CreateRope unchanged, with defaults such as 128 links at
        /// spacing 1 and 6 edges. Returns true only when CreateRope yields a non-null QuickRope,
        /// and false when the component is absent.
        /// </summary>
        public bool CreateBoxColliderRope(ulong _entityID, string _path, Vector3 _startPos, Vector3 _endPos, Vector3 _center, Vector3 _size, string _physicMat = null, int _maxLinkCount = 128, float _linkSpacing = 1, float _prefabScale = 1, float _radius = 1, string _ropeMat = null, Vector2 _uvTile = default, int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4, int _strandCount = 1, float _strandOffset = .75f, float _strandTwist = 0)
        {
            if (this._rope == null) return false;
            // The rope gets its own child object on the LabObject layer, parented to the
            // component's transform at zero local offset before the rope is built on it.
            GameObject newObj = new GameObject("RopeObj");
            newObj.layer = LayerMask.NameToLayer("LabObject");
            newObj.transform.SetParent(this._rope.transform);
            newObj.transform.localPosition = Vector3.zero;
            QuickRope quickRope = this._rope.CreateRope(newObj, _startPos, _endPos, this._rope.NewBoxColliderSettings(_center, _size, _physicMat), _maxLinkCount, _linkSpacing, _prefabScale, _radius, _ropeMat, _uvTile, _edgeCount, _edgeDetail, _edgeIndent, _strandCount, _strandOffset, _strandTwist);
            return quickRope != null;
        }
        /// <summary>
        /// _direction defaults to 0, which maps to the X axis, not Y.
        /// </summary>
        public bool CreateCapsuleColliderRope(ulong _entityID, string _path, Vector3 _startPos, Vector3 _endPos, Vector3 _center, float _cradius, float _height, int _direction = 0, string _physicMat = null, int _maxLinkCount = 128, float _linkSpacing = 1, float _prefabScale = 1, float _radius = 1, string _ropeMat = null, Vector2 _uvTile = default, int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4, int _strandCount = 1, float _strandOffset = .75f, float _strandTwist = 0)
        {
            if (this._rope == null) return false;
            GameObject newObj = new GameObject("RopeObj");
            newObj.layer = LayerMask.NameToLayer("LabObject");
            newObj.transform.SetParent(this._rope.transform);
            newObj.transform.localPosition = Vector3.zero;
            // Unlike the box and sphere variants, this one goes through the wrapper's own
            // NewCapsuleColliderSettings, so the integer direction is first mapped to an axis.
            QuickRope quickRope = this._rope.CreateRope(newObj, _startPos, _endPos, NewCapsuleColliderSettings(_center, _cradius, _height, _direction, _physicMat), _maxLinkCount, _linkSpacing, _prefabScale, _radius, _ropeMat, _uvTile, _edgeCount, _edgeDetail, _edgeIndent, _strandCount, _strandOffset, _strandTwist);
            return quickRope != null;
        }
        public bool CreateSphereColliderRope(ulong _entityID, string _path, Vector3 _startPos, Vector3 _endPos, Vector3 _center, float _cradius, string _physicMat = null, int _maxLinkCount = 128, float _linkSpacing = 1, float _prefabScale = 1, float _radius = 1, string _ropeMat = null, Vector2 _uvTile = default, int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4, int _strandCount = 1, float _strandOffset = .75f, float _strandTwist = 0)
        {
            if (this._rope == null) return false;
            GameObject newObj = new GameObject("RopeObj");
            newObj.layer = LayerMask.NameToLayer("LabObject");
            newObj.transform.SetParent(this._rope.transform);
            newObj.transform.localPosition = Vector3.zero;
            QuickRope quickRope = this._rope.CreateRope(newObj, _startPos, _endPos, this._rope.NewSphereColliderSettings(_center, _cradius, _physicMat), _maxLinkCount, _linkSpacing, _prefabScale, _radius, _ropeMat, _uvTile, _edgeCount, _edgeDetail, _edgeIndent, _strandCount, _strandOffset, _strandTwist);
            return quickRope != null;
        }

        /// <summary>
        /// The sign and size of _speed are passed straight through; no clamping happens here.
        /// </summary>
        public void ExtendOrRetract(float _speed)
        {
            if (this._rope == null) return;
            this._rope.ExtendOrRetract(_speed);
        }

        public void SetBody(bool _t)
        {
            if (this._rope == null) return;
            this._rope.SetBody(_t);
        }

        /// <summary>
        /// Maps 0 to X, 1 to Y and 2 to Z; any other value, such as 5 or -1, also gives Y. With no
        /// component it returns settings whose type is None instead of calling the rope.
        /// </summary>
        public ColliderSettings NewCapsuleColliderSettings(Vector3 _center, float _radius, float _height, int _direction = 0, string _physicMat = null)
        {
            if (this._rope == null) return new ColliderSettings() { type = QuickRope.ColliderType.None };
            ColliderSettings.Direction dire = ColliderSettings.Direction.Y;
            switch (_direction)
            {
                case 1:
                    dire = ColliderSettings.Direction.Y;
                    break;
                case 0:
                    dire = ColliderSettings.Direction.X;
                    break;
                case 2:
                    dire = ColliderSettings.Direction.Z;
                    break;
                default:
                    dire = ColliderSettings.Direction.Y;
                    break;
            }
            return this._rope.NewCapsuleColliderSettings(_center, _radius,_height, dire, _physicMat);
        }

        public void SetPackageName (string _name)
        {
            // A null or empty name is ignored and never reaches the rope.
            if (this._rope == null || string.IsNullOrEmpty(_name)) return;
            this._rope.SetPackageName(_name);
        }
    }
}
