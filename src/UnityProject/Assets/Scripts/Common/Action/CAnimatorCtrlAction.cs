/*
 * Drives animator controllers on the bound object GO in two independent ways. Init creates one
 * default controller in _work, and the overloads without an id act on it. Those overloads do not
 * check _work, so Init must be called before any of them or they throw NullReferenceException.
 * SubInit creates additional controllers keyed by the ID each reports, and the overloads that take
 * an id find them through GetSubAnimator. For an unknown ID those overloads do nothing, and the
 * getters return a fallback value.
 */
using System.Collections.Generic;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using System;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CAnimatorCtrlAction : CommonAbilityBase, IAnimatorCtrlAction, ISRBindEntity
    {
        /// <summary>
        /// Default controller. It stays null until Init is called, and the id-less methods
        /// dereference it directly.
        /// </summary>
        private CAnimatorCtrl _work = null;

        /// <summary>
        /// Sub controllers keyed by their own reported ID. Entries are only added.
        /// </summary>
        private Dictionary<int, CAnimatorCtrl> SubAnimList = new Dictionary<int, CAnimatorCtrl>();

        public int SubInit(string childPath)
        {
            var animator = new CAnimatorCtrl(GO,childPath);
            // int.MinValue from GetID marks a failed controller. It is not stored, and the same
            // value is returned so callers can compare against it.
            if (animator != null&&animator.GetID()!=int.MinValue)
            {
                SubAnimList.Add(animator.GetID(), animator);
                animator.Init();
                return animator.GetID();
            }

            return int.MinValue;
        }

        public void AddEvent(int id, string clipName, Action action, float time)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                animator.AddEvent(clipName, action, time);
            }
        }

        public bool GetBool(int id, string name)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                return animator.GetBool(name);
            }

            // An unknown id yields false, which cannot be told apart from a parameter that really
            // is false.
            return false;
        }

        public float GetFloat(int id, string name)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                return animator.GetFloat(name);
            }

            // int.MinValue is converted to float here, so an unknown id yields -2147483648f.
            return int.MinValue;
        }

        public int GetInt(int id, string name)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                return animator.GetInt(name);
            }

            // An unknown id yields int.MinValue, the same marker SubInit returns on failure.
            return int.MinValue;
        }

        public void SetActivate(int id, bool isActivate)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                animator.SetActivate(isActivate);
            }
        }

        public void SetBool(int id, string name, bool b)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                animator.SetBool(name, b);
            }
        }

        public void SetFloat(int id, string name, float f)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                animator.SetFloat(name, f);
            }
        }

        public void SetInt(int id, string name, int i)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                animator.SetInt(name, i);
            }
        }

        public void SetTrigger(int id, string name)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                animator.SetTrigger(name);
            }
        }

        public void SetUseVirtualtime(int id, bool value)
        {
            var animator = GetSubAnimator(id);
            if (animator != null)
            {
                animator.SetUseVirtualtime(value);
            }
        }

        private CAnimatorCtrl GetSubAnimator(int id)
        {
            // ContainsKey followed by the indexer means two lookups. A missing id returns null,
            // which every caller checks.
            if (!SubAnimList.ContainsKey(id))
            {
                return null;
            }

            return SubAnimList[id];
        }

        public void AddEvent(string clipName, Action action, float time)
        {
            _work.AddEvent(clipName, action, time);
        }

        public bool GetBool(string name)
        {
            return _work.GetBool(name);
        }

        public float GetFloat(string name)
        {
            return _work.GetFloat(name);
        }

        public int GetInt(string name)
        {
            return _work.GetInt(name);
        }

        public void Init(string childPath)
        {
            // A second call keeps the existing controller and ignores the new childPath, yet still
            // reruns its Init below.
            if (_work == null)
            {
                _work = new CAnimatorCtrl(GO, childPath);
            }
            _work.Init();
        }

        public void SetActivate(bool isActivate)
        {
            _work.SetActivate(isActivate);
        }

        public void SetBool(string name, bool b)
        {
            _work.SetBool(name, b);
        }

        public void SetFloat(string name, float f)
        {
            _work.SetFloat(name, f);
        }

        public void SetInt(string name, int i)
        {
            _work.SetInt(name, i);
        }

        public void SetTrigger(string name)
        {
            _work.SetTrigger(name);
        }
    }

}
