/*
 * Finds a child by path and registers it with the CursorStyleManager singleton for its begin,
 * operate and end cursors. Numeric and string cursor keys use separate overloads. GetID returns
 * the instance id of the object the manager returns.
 */
using UnityEngine;
using VLabGeneralAbility;
using VLabInteractiveAbility;

namespace IxroTix
{
    public class CCursorObj
    {
        private BaseOperateCursorObj _obj;

        public CCursorObj(GameObject rootObject, string path, int _begin, int _operate, int _end)
        {
            GameObject obj = FindUtility.FindChildGameObject(rootObject.transform, path);
            _obj = CursorStyleManager.Instance.SetCursorInOperateObj(obj.transform, _begin, _operate, _end);
        }
        public CCursorObj(GameObject rootObject, string path, string _begin, string _operate, string _end)
        {
            GameObject obj = FindUtility.FindChildGameObject(rootObject.transform, path);
            _obj = CursorStyleManager.Instance.SetCursorInOperateObj(obj.transform, _begin, _operate, _end);
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }
    }
}
