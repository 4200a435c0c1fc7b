/*
 * Exposes one CRunningStateCtrl, created without GO on first use, through run-state and speed
 * properties marked with KVCAttribute and through listener methods keyed by caller-chosen ints.
 * Each of the three dictionaries maps a listener id to the delegate handed to the controller, so
 * removal can give back the same delegate instance it received. The class is registered with
 * Singleton = true, unlike the per-object wrappers.
 */
using ASETool;
using IxroTix;
using Autofac;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using AgentAttributeInCSharp;
using VLabGeneralAbility;

namespace IxroTix
{
    [RegisterAttribute(Singleton = true)]
    class CRunningStateCtrlAction : CommonAbilityBase, IRunningStateCtrlAction
    {
        /// <summary>
        /// An id is added to a map only after its delegate is passed to the controller, and removed
        /// only after that delegate is taken back, keeping each map in step with the controller.
        /// </summary>
        Dictionary<int, UnityAction<int>> runStateCallbacks = new Dictionary<int, UnityAction<int>>();
        Dictionary<int, UnityAction<int>> runSpeedCallbacks = new Dictionary<int, UnityAction<int>>();
        Dictionary<int, TimeRunningDelegate> updateCallbacks = new Dictionary<int, TimeRunningDelegate>();

        CRunningStateCtrl _work = null;


        private CRunningStateCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CRunningStateCtrl();
                }
                return _work;
            }
        }

        [KVCAttribute("RunState", KVCAttribute.KVCType.Int)]
        public int RunState
        {
            get
            {
                return work.RunState;
            }
            set
            {
                work.RunState = value;
            }
        }

        /// <summary>
        /// SpeedRate is the key-value name for the controller's RunSpeed.
        /// </summary>
        [KVCAttribute("SpeedRate", KVCAttribute.KVCType.Int)]
        public int SpeedRate
        {
            get
            {
                return work.RunSpeed;
            }
            set
            {
                work.RunSpeed = value;
            }
        }

        public void AddListenerOnChangeRunState(int listenerId, UnityAction<int> listener)
        {
            // A repeated listener id is ignored, so the first listener stays: adding id 3 twice
            // registers only the first delegate, and the second call changes nothing.
            if (!runStateCallbacks.ContainsKey(listenerId))
            {
                work.AddListenerOnChangeRunState(listener);
                runStateCallbacks.Add(listenerId, listener);
            }
        }

        public void RemoveListenerOnChangeRunState(int listenerId)
        {
            if (runStateCallbacks.ContainsKey(listenerId))
            {
                // The stored delegate, not a new one, is handed back to the controller before the
                // entry is dropped; an unknown id does nothing.
                work.RemoveListenerOnChangeRunState(runStateCallbacks[listenerId]);
                runStateCallbacks.Remove(listenerId);
            }
        }

        public void AddListenerOnChangeSpeedRate(int listenerId, UnityAction<int> listener)
        {
            if (!runSpeedCallbacks.ContainsKey(listenerId))
            {
                work.AddListenerOnChangeSpeedRate(listener);
                runSpeedCallbacks.Add(listenerId, listener);
            }
        }

        public void RemoveListenerOnChangeSpeedRate(int listenerId)
        {
            if (runSpeedCallbacks.ContainsKey(listenerId))
            {
                work.RemoveListenerOnChangeSpeedRate(runSpeedCallbacks[listenerId]);
                runSpeedCallbacks.Remove(listenerId);
            }
        }

        public void RegisterUpdateFunc(int listenerId, TimeRunningDelegate func)
        {
            if (!updateCallbacks.ContainsKey(listenerId))
            {
                work.RegisterUpdateFunc(func);
                updateCallbacks.Add(listenerId, func);
            }
        }

        public void RemoveUpdateFunc(int listenerId)
        {
            if (updateCallbacks.ContainsKey(listenerId))
            {
                work.RemoveUpdateFunc(updateCallbacks[listenerId]);
                updateCallbacks.Remove(listenerId);
            }
        }
    }
}
