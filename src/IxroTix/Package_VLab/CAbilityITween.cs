/*
 * Wraps an AbilityITween component so that its tweening operations can be called through a plain
 * object. The constructor adds a new AbilityITween to the given GameObject. Every other method
 * forwards its arguments to that component unchanged and returns nothing. So results and errors
 * come only from AbilityITween, and each new wrapper built on the same GameObject adds one more
 * component.
 */
using PicoGames.QuickRopes;
using System.Collections;
using UnityEngine;
using VLabGeneralAbility;
using VLabGeneralAbility.Rope;

namespace IxroTix
{
    internal class CAbilityITween
    {
        /// <summary>
        /// Set once by the constructor and never replaced, so every call in this class reaches the
        /// same component.
        /// </summary>
        private AbilityITween itween;
        public CAbilityITween(GameObject go)
        {
            itween = go.AddComponent<AbilityITween>();
        }
        /// <summary>
        /// Returns the instance ID of the added component, not of the GameObject it sits on. Two
        /// wrappers on one GameObject therefore report different IDs.
        /// </summary>
        public int GetID()
        {
            return itween.GetInstanceID();
        }
        /// <summary>
        /// Like every tween method below, it takes the target name plus keys and values as two
        /// separate lists. Any pairing between the lists is left to AbilityITween.
        /// </summary>
        public void MoveAdd(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.MoveAdd(obj, haskey, hasvalue);
        }

        public void MoveBy(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.MoveBy(obj, haskey, hasvalue);
        }

        public void MoveFrom(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.MoveFrom(obj, haskey, hasvalue);
        }

        public void MoveTo(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.MoveTo(obj, haskey, hasvalue);
        }

        public void MoveUpdate(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.MoveUpdate(obj, haskey, hasvalue);
        }

        /// <summary>
        /// The rotate family takes the same target-and-two-list arguments as the move family and is
        /// forwarded the same way.
        /// </summary>
        public void RotateAdd(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.RotateAdd(obj, haskey, hasvalue);
        }

        public void RotateBy(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.RotateBy(obj, haskey, hasvalue);
        }

        public void RotateFrom(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.RotateFrom(obj, haskey, hasvalue);
        }

        public void RotateTo(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.RotateTo(obj, haskey, hasvalue);
        }

        public void RotateUpdate(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.RotateUpdate(obj, haskey, hasvalue);
        }

        /// <summary>
        /// The scale family follows the same forwarding pattern as the move and rotate families.
        /// </summary>
        public void ScaleAdd(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.ScaleAdd(obj, haskey, hasvalue);

        }

        public void ScaleBy(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.ScaleBy(obj, haskey, hasvalue);
        }

        public void ScaleFrom(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.ScaleFrom(obj, haskey, hasvalue);
        }

        public void ScaleTo(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.ScaleTo(obj, haskey, hasvalue);
        }

        public void ScaleUpdate(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.ScaleUpdate(obj, haskey, hasvalue);
        }

        /// <summary>
        /// ValueTo uses the same three-argument form as the transform tweens.
        /// </summary>
        public void ValueTo(string obj, ArrayList haskey, ArrayList hasvalue)
        {
            itween.ValueTo(obj, haskey, hasvalue);
        }

        /// <summary>
        /// Stop, Pause and Resume take only the target name, with no key or value lists.
        /// </summary>
        public void Stop(string obj)
        {
            itween.Stop(obj);
        }

        public void Pause(string obj)
        {
            itween.Pause(obj);
        }
        public void Resume(string obj)
        {
            itween.Resume(obj);
        }

        /// <summary>
        /// The shake methods name their target parameter path rather than obj, but forward it the
        /// same way.
        /// </summary>
        public void ShakePosition(string path, ArrayList haskey, ArrayList hasvalue)
        {
            itween.ShakePosition(path, haskey, hasvalue);
        }
        public void ShakeRotation(string path, ArrayList haskey, ArrayList hasvalue)
        {
            itween.ShakeRotation(path, haskey, hasvalue);
        }
        public void ShakeScale(string path, ArrayList haskey, ArrayList hasvalue)
        {
            itween.ShakeScale(path, haskey, hasvalue);
        }
    }
}
