/*
 * Owns one ForceDrawer and exposes its operations: creating a force system on a Transform, adding,
 * updating or destroying forces, computing resultant forces, and changing line style. Systems and
 * forces are addressed by the integer IDs that ForceDrawer returns. Callers therefore pass back
 * the ID obtained from CreateForceSystem or CreateForce.
 */
using UnityEngine;
using VLabGeneralAbility.ForceDrawer;

namespace IxroTix
{
    public class CForceDrawer
    {
        ForceDrawer fd;
        public CForceDrawer()
        {
            // The ForceDrawer is created here and kept for the wrapper's lifetime.
            fd = new ForceDrawer();
        }
        public int GetID()
        {
            // No Unity component backs this wrapper, so it returns a fixed -1 instead of an
            // instance ID.
            return -1;
        }
        public int CreateForceSystem(GameObject _obj,string _path, Vector3 _vec)
        {
            Transform _tran = _obj.transform;
            // A null or empty path keeps the root's own Transform; otherwise the system is
            // anchored at the child found by path.
            if (!string.IsNullOrEmpty(_path))
            {

                _tran = VLabGeneralAbility.FindUtility.FindChild(_tran.transform, _path);
            }
            return fd.CreateForceSystem(_tran, _vec); 
        }

        public int[] CalculateAllForce(int _sysId, ForceDrawer.ForceSetting[] _fsArray, ForceDrawer.ForceSetting[] _rFsArray)
        {
            return fd.CalculateAllForce(_sysId, _fsArray, _rFsArray);
        }

        public int CalculateResultantForce(int _sysId, int _f1ID, int _f2ID, ForceDrawer.ForceSetting _rFs)
        {
            return fd.CalculateResultantForce(_sysId, _f1ID, _f2ID, _rFs);
        }

        public void ChangeLineType(int _lineID, int _type)
        {
            // Only 0 maps to SimpleLine; any other value, such as 1 or -1, selects LightShine.
            fd.ChangeLineType(_lineID, _type == 0 ? ForceDrawer.LineType.SimpleLine : ForceDrawer.LineType.LightShine);
        }
       
        public int CreateForce(int _sysId, ForceDrawer.ForceSetting _fs)
        {
            return fd.CreateForce(_sysId, _fs);
        }

        public void DestroyAllForceSystem()
        {
            fd.DestroyAllForceSystem();
        }

        public bool DestroyForce(int _sysId, int _id)
        {
            return fd.DestroyForce(_sysId, _id);
        }

       
        public void UpdateForce(int _sysId, int _forceID, ForceDrawer.ForceSetting _fs)
        {
            fd.UpdateForce(_sysId, _forceID, _fs);
        }
        public bool DestroyForceSystem(int _sysId)
        {
            return fd.DestroyForceSystem(_sysId);
        }

        
    }
}
