/*
 * Creates one CCursorObj on GO from a path and three begin, operate and end values, given either
 * as strings or as ints.
 */
using IxroTix;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class CursorObjAction : CommonAbilityBase, ICursorObjAction
    {
        protected CCursorObj _work = null;

        /// <summary>
        /// Only the first Init of either overload builds the object and returns true; any later
        /// call returns false and keeps the first one.
        /// </summary>
        public bool Init(string path, string _begin, string _operate, string _end)
        {
            if (_work == null)
            {
                _work = new CCursorObj(GO, path, _begin, _operate, _end);
                return _work != null;
            }
            return false;
        }

        public bool Init(string path, int _begin, int _operate, int _end)
        {
            if (_work == null)
            {
                _work = new CCursorObj(GO, path, _begin, _operate, _end);
                return _work != null;
            }
            return false;
        }
    }
}
