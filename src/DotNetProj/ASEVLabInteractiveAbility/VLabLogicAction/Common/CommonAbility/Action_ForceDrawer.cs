/*
 * Exposes force-drawing actions by forwarding each call to the one CForceDrawer that this instance
 * holds. Init must run first. Its first call creates the drawer and returns true; any later call
 * logs a message and returns false, so the existing drawer and its force systems are kept. The
 * other methods pass system IDs, force IDs and settings straight through. Only CreateForceSystem
 * converts its input first, turning an entity ID into that agent's scene object.
 */
using ASETool;
using Autofac;
using UnityEngine;

/// <summary>
/// 受力分析动作
/// </summary>
namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class Action_ForceDrawer : CommonAbilityBase, IForceDrawerAction
    {
        ulong entityID;

        CForceDrawer work;

        public bool Init()
        {
            if (work == null)
            {
                work = new CForceDrawer();
                return work != null;
            }
            // Reached on every call after the first; the result is false even though a usable
            // drawer exists.
            Debug.Log("has init the ForceDrawer");
            return false;
        }

        public int[] CalculateAllForce(int _sysId, VLabGeneralAbility.ForceDrawer.ForceDrawer.ForceSetting[] _fsArray, VLabGeneralAbility.ForceDrawer.ForceDrawer.ForceSetting[] _rFsArray)
        {
            return work.CalculateAllForce(_sysId, _fsArray, _rFsArray);
        }

        public int CreateForce(int _sysId, VLabGeneralAbility.ForceDrawer.ForceDrawer.ForceSetting _fs)
        {
            return work.CreateForce(_sysId, _fs);
        }

        public int CalculateResultantForce(int _sysId, int _f1ID, int _f2ID, VLabGeneralAbility.ForceDrawer.ForceDrawer.ForceSetting _rFs)
        {
            return work.CalculateResultantForce(_sysId, _f1ID, _f2ID, _rFs);
        }

        public void ChangeLineType(int _lineID, int _type)
        {
            work.ChangeLineType(_lineID, _type);
        }

        public void UpdateForce(int _sysId, int _forceID, VLabGeneralAbility.ForceDrawer.ForceDrawer.ForceSetting _fs)
        {
            work.UpdateForce(_sysId, _forceID, _fs);
        }

        public void DestroyAllForceSystem()
        {
            work.DestroyAllForceSystem();
        }

        public bool DestroyForce(int _sysId, int _id)
        {
            return work.DestroyForce(_sysId, _id);
        }

        public int CreateForceSystem(ulong _entityID,string _path, Vector3 _vec)
        {
            // The entity ID is looked up through EntityMgr, and the force system is built under
            // the agent's object at _path with the given vector.
            return work.CreateForceSystem(EntityMgr.GetAgentById(_entityID).agentObj,_path, _vec);
        }

        public bool DestroyForceSystem(int _sysId)
        {
            return work.DestroyForceSystem(_sysId);
        }
    }
}
