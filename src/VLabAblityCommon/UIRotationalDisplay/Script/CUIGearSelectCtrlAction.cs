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
        private Dictionary<int, CUIGearSelectCtrl> _cache = new Dictionary<int, CUIGearSelectCtrl>();

        public int InitPath(string _UIPath, string _ScrollerPath, string _RotatePath, int rotateType, float minAngle, float maxAngle, Dictionary<string, object> _map)
        {
            CUIGearSelectCtrl particle = new CUIGearSelectCtrl(GO, _UIPath, _ScrollerPath, _RotatePath, rotateType, minAngle, maxAngle, _map);
            if (particle != null)
            {
                _cache.Add(particle.GetID(), particle);
                return particle.GetID();
            }
            return 0;
        }

        public void SetTextContent(int scriptID, string _text)
        {
            CUIGearSelectCtrl particle = GetItem(scriptID);
            if (particle != null)
            {
                particle.SetTextContent(_text);
            }
            else
            {
                Debug.LogError(string.Format("SetTextContent ERROR : 找不到对应脚本ID = {0}", scriptID));
            }
        }

        public void SetUIGearSelectCallback(int scriptID, Action<Vector3> act)
        {
            CUIGearSelectCtrl particle = GetItem(scriptID);
            if (particle != null)
            {
                particle.SetUIGearSelectCallback(act);
            }
            else
            {
                Debug.LogError(string.Format("SetUIGearSelectCallback ERROR : 找不到对应脚本ID = {0}", scriptID));
            }
        }

        public void SetEntireRotateCallback(int scriptID, ActionSix<string, string, Vector3, Vector3, float, bool> act)
        {
            CUIGearSelectCtrl particle = GetItem(scriptID);
            if (particle != null)
            {
                particle.SetEntireRotateCallback(act);
            }
            else
            {
                Debug.LogError(string.Format("SetEntireRotateCallback ERROR : 找不到对应脚本ID = {0}", scriptID));
            }
        }

        protected CUIGearSelectCtrl GetItem(int scriptID)
        {
            CUIGearSelectCtrl particle = null;
            _cache.TryGetValue(scriptID, out particle);
            return particle;
        }
    }
}
