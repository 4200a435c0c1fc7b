/*
 * Drives tween animations on scene objects named by path strings. The members follow the iTween
 * library's Move, Rotate, Scale, Value and Shake names with To, By, Add, From and Update variants.
 * Every tween call passes its options as two ArrayLists, haskey and hasvalue, not as a Hashtable.
 */
using ASETool;

namespace IxroTix
{
    public interface IAbilityITweenAction:ISRBindEntity
    {
        /// <summary>
        /// Stop, Pause and Resume take only a path string and no tween id, so they can only address
        /// an object, not one tween on it.
        /// </summary>
        void Stop(string path);
        void Pause(string obj);
        void Resume(string obj);
        /// <summary>
        /// Each option is split across haskey and hasvalue, two untyped ArrayLists, so the compiler
        /// checks no element types.
        /// </summary>
        void MoveTo(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void MoveAdd(string path,System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void MoveBy(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void MoveFrom(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void MoveUpdate(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void RotateAdd(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void RotateBy(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void RotateFrom(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void RotateTo(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void RotateUpdate(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void ScaleAdd(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void ScaleBy(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void ScaleFrom(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void ScaleTo(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void ScaleUpdate(string path, System.Collections.ArrayList haskey,  System.Collections.ArrayList hasvalue);
        /// <summary>
        /// ValueTo is the only tween here outside the Move, Rotate, Scale and Shake families, yet
        /// it still takes a path like the rest.
        /// </summary>
        void ValueTo(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void ShakePosition(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void ShakeRotation(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);
        void ShakeScale(string path, System.Collections.ArrayList haskey, System.Collections.ArrayList hasvalue);

    }
}
