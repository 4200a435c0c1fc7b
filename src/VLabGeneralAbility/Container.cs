/*
 * Sets up a GameObject as a chemistry vessel. On Awake it makes sure a component implementing
 * IVLabChemistryContainerComponent exists. Most setters look up a path below this transform with
 * FindChild, store the result, and return whether it was found. The class also holds plain state
 * values (open, scoop motion), a name-to-callback table, and a PhysicsSystem for Bullet particles.
 * SetBulletSystemStatus only works after InitBulletPhysicsSystem has created or found that
 * PhysicsSystem, and returns false otherwise.
 */
using System;
using System.Collections.Generic;
using ASEVLabChemistryContainer;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 化学容器：实体成为化学容器（ChemistryContainer），记下瓶口、瓶底、内容物子容器、倒出效果、
    /// 开合状态、挖取方式，转动容器，按名字登记 / 触发事件，管理粒子物理（Bullet）区域
    /// </summary>
    public class Container : MonoBehaviour
    {
        public Transform Mouth { get; private set; }
        public Transform Bottom { get; private set; }
        public ChemistryContainer ChildContainer { get; private set; }
        public bool IsOpen { get; private set; }
        public int ScoopMotionType { get; private set; }
        public string PhysicsGuid { get; private set; }

        /// <summary>
        /// One handler per event name. RegisterEvent with a name that is already present replaces
        /// the old handler rather than adding to it.
        /// </summary>
        private readonly Dictionary<string, Action<object>> _events = new Dictionary<string, Action<object>>();
        private PhysicsSystem _physics;

        private void Awake()
        {
            // Any component that implements the interface counts as present, so an existing
            // implementation is kept and no ChemistryContainer is added.
            if (GetComponent<IVLabChemistryContainerComponent>() == null)
                gameObject.AddComponent<ChemistryContainer>();
        }

        public void SetChildChemistryContainer(string childName)
        {
            Transform child = FindUtility.FindChild(transform, childName);
            if (child == null)
            {
                Debug.LogWarning("Container: no child " + childName);
                return;
            }
            // An existing ChemistryContainer on the child is reused, and one is added only when it
            // is missing.
            ChildContainer = child.GetComponent<ChemistryContainer>();
            if (ChildContainer == null)
                ChildContainer = child.gameObject.AddComponent<ChemistryContainer>();
        }

        /// <summary>
        /// Returns false when the pour point is missing. Calling it again on the same point reuses
        /// that PourWaterEffect and only changes its Type.
        /// </summary>
        public bool AddPourWater(string path, PourWaterEffect.PouringType type)
        {
            Transform point = FindUtility.FindChild(transform, path);
            if (point == null)
                return false;
            PourWaterEffect effect = point.GetComponent<PourWaterEffect>();
            if (effect == null)
                effect = point.gameObject.AddComponent<PourWaterEffect>();
            effect.Type = type;
            return true;
        }

        public bool SetMouth(string path)
        {
            // A failed lookup stores null, so a missing path also clears a Mouth that was set
            // before.
            Mouth = FindUtility.FindChild(transform, path);
            return Mouth != null;
        }

        public bool SetBottom(string path)
        {
            Bottom = FindUtility.FindChild(transform, path);
            return Bottom != null;
        }

        public void SetOpenStatus(bool isOpen) => IsOpen = isOpen;

        public void TrySetScoopMotionType(int value) => ScoopMotionType = value;

        /// <summary>
        /// Sets local angles, which are relative to the parent, and does not change the world
        /// rotation directly.
        /// </summary>
        public void TrySetContainerRotation(Vector3 value) => transform.localEulerAngles = value;

        public void RegisterEvent(string eventName, Action<object> fn) => _events[eventName] = fn;

        public void RemoveEvent(string eventName) => _events.Remove(eventName);

        public void EmitEvent(string eventName, object param)
        {
            Action<object> fn;
            // Emitting a name that has no handler does nothing.
            if (_events.TryGetValue(eventName, out fn))
                fn(param);
        }

        public bool InitBulletPhysicsSystem(string path, int type, float friction, string guid)
        {
            _physics = GetComponent<PhysicsSystem>();
            if (_physics == null)
                _physics = gameObject.AddComponent<PhysicsSystem>();
            // The guid is stored even when InitPhysicsSystem then returns false.
            PhysicsGuid = guid;
            return _physics.InitPhysicsSystem(path, type, friction);
        }

        public bool SetBulletSystemStatus(bool isOn)
        {
            if (_physics == null)
                return false;
            _physics.SetSystemStatus(isOn);
            return true;
        }
    }
}
