/*
 * Builds gear-select UI controllers from UI, scroller and rotate paths plus a rotation type, angle
 * range and option map, and stores each one by the ID it reports. Later calls for text, the
 * selection callback and the whole-rotation callback find the controller by ID. When the
 * controller is missing, they log an error naming the ID rather than ignoring it silently.
 */
namespace IxroTix
{
    using System;
    using System.Collections.Generic;
    using ASETool;
    using Autofac;
    using UnityEngine;
    using VLabGeneralAbility;

    [RegisterAttribute(Singleton = false)]
    internal class CUIGearSelectCtrlAction : CommonAbilityBase, IUIGearSelectCtrlAction
    {
        /// <summary>
        /// This map is per instance, and a controller is added on every InitPath call.
        /// </summary>
        private Dictionary<int, CUIGearSelectCtrl> _cache = new Dictionary<int, CUIGearSelectCtrl>();

        public int InitPath(string _UIPath, string _ScrollerPath, string _RotatePath, int rotateType, float minAngle, float maxAngle, Dictionary<string, object> _map)
        {
            CUIGearSelectCtrl gearSelect = new CUIGearSelectCtrl(GO, _UIPath, _ScrollerPath, _RotatePath, rotateType, minAngle, maxAngle, _map);
            // No invalid-ID test is made, so whatever ID the controller reports is stored and
            // returned. Add throws if that ID is already in the cache.
            if (gearSelect != null)
            {
                _cache.Add(gearSelect.GetID(), gearSelect);
                return gearSelect.GetID();
            }
            return 0;
        }

        public void SetTextContent(int scriptID, string _text)
        {
            CUIGearSelectCtrl gearSelect = GetItem(scriptID);
            if (gearSelect != null)
            {
                gearSelect.SetTextContent(_text);
            }
            else
            {
                Debug.LogError(string.Format("SetTextContent ERROR : 找不到对应脚本ID = {0}", scriptID));
            }
        }

        public void SetUIGearSelectCallback(int scriptID, Action<Vector3> act)
        {
            CUIGearSelectCtrl gearSelect = GetItem(scriptID);
            if (gearSelect != null)
            {
                gearSelect.SetUIGearSelectCallback(act);
            }
            else
            {
                Debug.LogError(string.Format("SetUIGearSelectCallback ERROR : 找不到对应脚本ID = {0}", scriptID));
            }
        }

        /// <summary>
        /// ActionSix is a six-argument callback type that takes two strings, two Vector3 values, a
        /// float and a bool.
        /// </summary>
        public void SetEntireRotateCallback(int scriptID, ActionSix<string, string, Vector3, Vector3, float, bool> act)
        {
            CUIGearSelectCtrl gearSelect = GetItem(scriptID);
            if (gearSelect != null)
            {
                gearSelect.SetEntireRotateCallback(act);
            }
            else
            {
                Debug.LogError(string.Format("SetEntireRotateCallback ERROR : 找不到对应脚本ID = {0}", scriptID));
            }
        }

        protected CUIGearSelectCtrl GetItem(int scriptID)
        {
            CUIGearSelectCtrl gearSelect = null;
            _cache.TryGetValue(scriptID, out gearSelect);
            return gearSelect;
        }
    }
}
