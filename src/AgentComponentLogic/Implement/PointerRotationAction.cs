/*
 * Drives a single pointer rotation for the entity. Init builds the CPointerRotation once with its
 * angle limits, axis and speed, and PointerRotate forwards target angles to it.
 */
using UnityEngine;
using ASETool;
namespace IxroTix
{
    [Autofac.Register(Singleton = false)]
    class PointerRotationAction : CommonAbilityBase, IPointerRotationAction, ISRBindEntity
    {

        protected CPointerRotation _work = null;

        /// <summary>
        /// Only the first call configures the pointer. Later calls log a message and return false,
        /// and the original limits stay in place.
        /// </summary>
        public bool Init(string path, float minAngle, float maxAngle, int rotateAxis, float speed)
        {
            if (_work == null)
            {
                _work = new CPointerRotation(GO, path, minAngle, maxAngle, rotateAxis, speed);
                return _work != null;
            }
            else
            {
                Debug.Log("has init the pointer");
                return false;
            }
        }

        /// <summary>
        /// Returns false without rotating when Init has not run.
        /// </summary>
        public bool PointerRotate(float angle)
        {
            if(_work != null)
            {
                _work.PointerRotate(angle);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
