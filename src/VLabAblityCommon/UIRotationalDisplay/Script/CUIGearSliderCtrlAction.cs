/*
 * Builds gear-slider UI controllers from UI, scroller and rotate paths plus a slider type,
 * position range and option map, and stores each one by the ID it reports. Text, slider callback
 * and progress callback calls then find the controller by ID and log an error with that ID when
 * none is stored. It follows the gear-select action except for the position range and the extra
 * float progress callback.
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
    internal class CUIGearSliderCtrlAction : CommonAbilityBase, IUIGearSliderCtrlAction
    {
        private Dictionary<int, CUIGearSliderCtrl> _cache = new Dictionary<int, CUIGearSliderCtrl>();

        public int InitPath(string _UIPath, string _ScrollerPath, string _RotatePath, int sliderType, float minpos, float maxpos, Dictionary<string, object> _map)
        {
            CUIGearSliderCtrl gearSlider = new CUIGearSliderCtrl(GO, _UIPath, _ScrollerPath, _RotatePath, sliderType, minpos, maxpos, _map);
            // Every constructed controller is stored without an invalid-ID test, and Add throws if
            // its ID is already cached.
            if (gearSlider != null)
            {
                _cache.Add(gearSlider.GetID(), gearSlider);
                return gearSlider.GetID();
            }
            return 0;
        }

        public void SetTextContent(int scriptID, string _text)
        {
            CUIGearSliderCtrl gearSlider = GetItem(scriptID);
            if (gearSlider != null)
            {
                gearSlider.SetTextContent(_text);
            }
            else
            {
                Debug.LogError(string.Format("SetTextContent ERROR : 找不到对应脚本ID = {0}", scriptID));
            }
        }

        public void SetUIGearSliderCallback(int scriptID, Action<Vector3> act)
        {
            CUIGearSliderCtrl gearSlider = GetItem(scriptID);
            if (gearSlider != null)
            {
                gearSlider.SetUIGearSliderCallback(act);
            }
            else
            {
                Debug.LogError(string.Format("SetUIGearSliderCallback ERROR : 找不到对应脚本ID = {0}", scriptID));
            }
        }

        /// <summary>
        /// The progress callback takes a single float and is separate from the Vector3 callback set
        /// by SetUIGearSliderCallback.
        /// </summary>
        public void SetUIGearSliderProcessCallback(int scriptID, Action<float> act)
        {
            CUIGearSliderCtrl gearSlider = GetItem(scriptID);
            if (gearSlider != null)
            {
                gearSlider.SetUIGearSliderProcessCallback(act);
            }
            else
            {
                Debug.LogError(string.Format("SetUIGearSliderProcessCallback ERROR : 找不到对应脚本ID = {0}", scriptID));
            }
        }

        /// <summary>
        /// TryGetValue leaves null on a miss, which triggers the error log in each caller.
        /// </summary>
        protected CUIGearSliderCtrl GetItem(int scriptID)
        {
            CUIGearSliderCtrl gearSlider = null;
            _cache.TryGetValue(scriptID, out gearSlider);
            return gearSlider;
        }
    }
}
