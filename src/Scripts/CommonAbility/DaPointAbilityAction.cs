/*
 * Owns one CDaPointAbility on GO. Every method except Init forwards to it, and throws
 * NullReferenceException if Init has not run, because _work starts null.
 */
using IxroTix;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class DaPointAbilityAction : CommonAbilityBase, IDaPointAbilityAction
    {
        private CDaPointAbility _work = null;
        /// <summary>
        /// The object is built only once, but its parameters are applied again on every call.
        /// Calling Init again with another path keeps the old path and only updates rat, the begin
        /// and end values and action.
        /// </summary>
        public void Init(string path, float rat, float pointBeginValue, float pointEndValue, int action)
        {
            if (_work == null)
            {
                _work = new CDaPointAbility(GO, path);
            }
            _work.Init(rat, pointBeginValue, pointEndValue, action);
        }

        public void PlayDaPoint(Vector3 pos, Vector3 direction)
        {
            _work.PlayDaPoint(pos,direction);
        }

        public void RecyclePoint()
        {
            _work.RecyclePoint();
        }

        public void SetBegintCallBack(System.Action action)
        {
            _work.SetBegintCallBack(action);
        }

        public void SetEndCallBack(System.Action action)
        {
            _work.SetEndCallBack(action);
        }

        public void StopDaPoint()
        {
            _work.StopDaPoint();
        }

        public void SetCheckDistance(float distance)
        {
            _work.SetCheckDistance(distance);
        }
    }
}
