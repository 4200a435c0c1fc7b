/*
 * Forwards rotation-display calls to one CUIRotationValueDisplay built around GO on first use.
 * Init hands over the element path, rotate type, angle limits, the angle-or-percent flag and a
 * callback taking a float and a string; this class stores none of them. The setters returning bool
 * report the controller's result unchanged, and GetID returns its id.
 */
namespace IxroTix
{
    using System;
    using ASETool;
    using Autofac;
    using UnityEngine;
    using UnityEngine.Events;
    using VLabGeneralAbility;

    [RegisterAttribute(Singleton = false)]
    internal class CUIRotationValueDisplayAction : CommonAbilityBase, IUIRotationValueDisplayAction
    {
        private CUIRotationValueDisplay _work = null;

        private CUIRotationValueDisplay work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CUIRotationValueDisplay(GO);
                }
                return _work;
            }
        }

        /// <summary>
        /// Nothing here forces Init to run first: the lazy property lets any setter create the
        /// controller before Init is called.
        /// </summary>
        public void Init(string elementPath, int rotatetypeValue, bool isLimitAngle, float startangle, float maxangle,
            bool isAngleOrPercent,
            System.Action<float, string> _luaactcallback)
        {
            work.Init(elementPath, rotatetypeValue, isLimitAngle, startangle, maxangle, isAngleOrPercent, _luaactcallback);
        }

        public bool SetCircleRotation(Vector3 eulerAngles)
        {
            return work.SetCircleRotation(eulerAngles);
        }

        public bool SetCirclePos(Vector3 pos)
        {
            return work.SetCirclePos(pos);
        }

        public bool SetCircleRadius(float Radius)
        {
            return work.SetCircleRadius(Radius);
        }

        public void SetCircleActiveState(bool state)
        {
            work.SetCircleActiveState(state);
        }

        public bool SetCircleIsShowCirText(bool isshowCirText)
        {
            return work.SetCircleIsShowCirText(isshowCirText);
        }

        public bool SetScrollBarScale(float ScrollbarScale)
        {
            return work.SetScrollBarScale(ScrollbarScale);

        }

        public bool SetScrollBarPosition(Vector3 ScrollbarPosition)
        {
            return work.SetScrollBarPosition(ScrollbarPosition);
        }

        public bool SetDirection(bool direction)
        {
            return work.SetDirection(direction);
        }

        public void SetScrollbarActiveState(bool state)
        {
            work.SetScrollbarActiveState(state);
        }

        /// <summary>
        /// Takes the angle as an int, so a fractional angle must be rounded by the caller before
        /// this point.
        /// </summary>
        public void SetRotationAngle(int curangle)
        {
            work.SetRotationAngle(curangle);
        }

        /// <summary>
        /// Delegates removal to the controller but keeps _work set, so later calls here still reach
        /// the same controller object.
        /// </summary>
        public void RemoveRotationDisplay()
        {
            work.RemoveRotationDisplay();
        }

        public bool SetInteractiveEnable(bool active)
        {
            return work.SetInteractiveEnable(active);

        }

        public bool SetElementGUID(string guid)
        {
            return work.SetElementGUID(guid);
        }

        /// <summary>
        /// Reading the id also creates the controller if no other call has done so yet.
        /// </summary>
        public int GetID()
        {
            return work.GetID();
        }
    }
}
