/*
 * Entity ability that offers move, rotate, scale, value and shake tweens, along with stop, pause
 * and resume. Each public method passes its path and its key and value lists unchanged to one
 * CAbilityITween, which is built lazily for this ability's GO. The attribute registers the class
 * as non-singleton, so each resolved instance keeps its own CAbilityITween and its own tweens.
 */
using System.Collections;
using Autofac;
using ASETool;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CAbilityITweenAction : CommonAbilityBase, IAbilityITweenAction, ISRBindEntity
    {



        /// <summary>
        /// Created from GO as it is on first access. Later changes to GO do not reach the cached
        /// CAbilityITween, and nothing is created until a tween, stop, pause or resume call runs.
        /// </summary>
        private CAbilityITween ITween
        {
            get
            {
                if (itween == null)
                {
                    itween = new CAbilityITween(GO);
                }

                return itween;
            }
        }

        /// <summary>
        /// Every tween method has this shape: path names the target, and haskey and hasvalue are
        /// passed on with no checks or pairing at this layer.
        /// </summary>
        public void MoveAdd(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.MoveAdd(path, haskey, hasvalue);
        }

        public void MoveBy(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.MoveBy(path, haskey, hasvalue);
        }

        public void MoveFrom(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.MoveFrom(path, haskey, hasvalue);
        }

        public void MoveTo(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.MoveTo(path, haskey, hasvalue);
        }

        public void MoveUpdate(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.MoveUpdate(path, haskey, hasvalue);
        }

        public void RotateAdd(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.RotateAdd(path, haskey, hasvalue);
        }

        public void RotateBy(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.RotateBy(path, haskey, hasvalue);
        }

        public void RotateFrom(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.RotateFrom(path, haskey, hasvalue);
        }

        public void RotateTo(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.RotateTo(path, haskey, hasvalue);
        }

        public void RotateUpdate(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.RotateUpdate(path, haskey, hasvalue);
        }

        public void ScaleAdd(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.ScaleAdd(path, haskey, hasvalue);
        }

        public void ScaleBy(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.ScaleBy(path, haskey, hasvalue);
        }

        public void ScaleFrom(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.ScaleFrom(path, haskey, hasvalue);
        }

        public void ScaleTo(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.ScaleTo(path, haskey, hasvalue);
        }

        public void ScaleUpdate(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.ScaleUpdate(path, haskey, hasvalue);
        }

        public void ValueTo(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.ValueTo(path, haskey, hasvalue);
        }
        /// <summary>
        /// Stop, Pause and Resume take only the path and pass no key or value lists.
        /// </summary>
        public void Stop(string path)
        {
            ITween.Stop(path);
        }

        public void Pause(string path)
        {
            ITween.Pause(path);
        }

        public void Resume(string path)
        {
            ITween.Resume(path);
        }

        public void ShakePosition(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.ShakePosition(path, haskey, hasvalue);
        }

        public void ShakeRotation(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.ShakeRotation(path, haskey, hasvalue);
        }

        public void ShakeScale(string path, ArrayList haskey, ArrayList hasvalue)
        {
            ITween.ShakeScale(path, haskey, hasvalue);
        }

        /// <summary>
        /// Backing field for ITween; it stays null until the first call that uses ITween.
        /// </summary>
        private CAbilityITween itween = null;
    }
}
