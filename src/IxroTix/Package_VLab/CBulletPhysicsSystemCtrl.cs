/*
 * Adds a PhysicsSystem component to the root object and forwards initialisation and on/off
 * switching to it. GetID returns that component's instance ID.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    /// <summary> 物理系统 </summary>
    public class CBulletPhysicsSystemCtrl
    {
        private PhysicsSystem _obj;
        public CBulletPhysicsSystemCtrl(GameObject rootObject)
        {
            this._obj = rootObject.AddComponent<PhysicsSystem>();
        }
        public int GetID()
        {
            return _obj.GetInstanceID();
        }
        public bool InitPhysicsSystem(string path, int type, float Friction) 
        {
            
            // Returns the component's own result unchanged. The path, type and Friction values are
            // not checked here.
            return _obj.InitPhysicsSystem(path, type, Friction);
        }

        public void SetSystemStatus(bool onoff)
        {
            _obj.SetSystemStatus(onoff);
        }

    }
}
