/*
 * Wraps a Container component added to GO and forwards container settings, pour-water setup, event
 * hooks and physics calls to it. Init must be called before any other method, because every other
 * method uses _com, which stays null until Init assigns it; a call before Init throws
 * NullReferenceException. Most methods hand the component's bool result straight back to the
 * caller.
 */
using ASETool;
using Autofac;
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    [Register(Singleton = false)]
    class CContainerAction : CommonAbilityBase, IContainerAction
    {
        Container _com;

        /// <summary>
        /// Each call adds another Container component and points _com at the newest one.
        /// </summary>
        public bool Init()
        {
            _com = GO.AddComponent<Container>();
            return true;
        }

        public bool SetChildChemistryContainer(string childName)
        {
            if (string.IsNullOrEmpty(childName))
            {
                return false;
            }

            // This checks GO but not _com, so the call still depends on Init having run.
            if (null == GO)
            {
                return false;
            }

            _com.SetChildChemistryContainer(childName);

            return true;
        }

        public bool AddPourWater(string path)
        {
            // Uses pouring type 1 by default.
            return this.AddPourWater(path, 1);
        }

        public bool AddPourWater(string path, int type)
        {
            // Only 0, 1 and 2 are accepted before the cast to PourWaterEffect.PouringType. For
            // example, type 3 logs a warning and returns false without reaching the component.
            if (type < 0 || type > 2)
            {
                Debug.LogWarning("AddPourWater fail,type = " + type);
                return false;
            }
            if (!this._com.AddPourWater(path, (PourWaterEffect.PouringType)type))
            {
                return false;
            }
            return true;
        }
        
        public bool SetMouth(string path)
        {
            if (!this._com.SetMouth(path))
            {
                return false;
            }
            return true;
        }
        
        public bool SetBottom(string path)
        {
            if (!this._com.SetBottom(path))
            {
                return false;
            }
            return true;
        }

        public void SetOpenStatus(bool isOpen)
        {
            _com.SetOpenStatus(isOpen);
        }

        public void TrySetScoopMotionType(int motionType)
        {
            _com.TrySetScoopMotionType(motionType);
        }

        public void TrySetContainerRotation(Vector3 value)
        {
            _com.TrySetContainerRotation(value);
        }

        public void RegisterEvent(string eventName, System.Action<object> fn)
        {
            _com.RegisterEvent(eventName, fn);
        }

        public void RemoveEvent(string eventName)
        {
            _com.RemoveEvent(eventName);
        }

        public void EmitEvent(string eventName, object param)
        {
            _com.EmitEvent(eventName, param);
        }

        public bool InitBulletPhysicsSystem(string path, int type, float Friction, string _guid)
        {
            return _com.InitBulletPhysicsSystem(path, type, Friction, _guid);
        }

        public bool SetBulletSystemStatus(bool input)
        {
            return _com.SetBulletSystemStatus(input);
        }
    }

}
