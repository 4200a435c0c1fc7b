/*
 * Forwards slider-display calls to one CUISliderValueDisplay that is bound to this ability's GO.
 * Every public method goes through the work property, so any of them can be the first call. The
 * setters return whatever the wrapped object reports.
 */
using IxroTix;
using ASETool;
using System;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class CUISliderValueDisplayAction : CommonAbilityBase, IUISliderValueDisplayAction
    {
        /// <summary>
        /// Builds the wrapped object from GO on first access and caches it in _work. All later
        /// calls share that one instance, including repeated InitSliderValue calls.
        /// </summary>
        CUISliderValueDisplay work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CUISliderValueDisplay(GO);
                }
                return _work;
            }
        }

		public void InitSliderValue(string elementPath, float startAngle, float endValue, float slidertypeValue, float textshowTypeValue, Action<float> _luaActCallBack)
		{
            work.InitSliderValue(elementPath, startAngle, endValue, slidertypeValue,textshowTypeValue, _luaActCallBack);
		}
		public bool SetScrollBarScale(float ScrollbarScale)
        {
            return work.SetScrollBarScale(ScrollbarScale);
        }
        public bool SetScrollBarPosition(Vector3 ScrollbarPosition)
        {
            return work.SetScrollBarPosition(ScrollbarPosition);
        }
        public bool SetScrollbarAcitve(bool state)
        {
            return work.SetScrollbarAcitve(state);
        }
        public bool SetScrollbarTextActive(bool isActive)
        {
            return work.SetScrollbarTextActive(isActive);
        }

        private CUISliderValueDisplay _work = null;
    }
}
