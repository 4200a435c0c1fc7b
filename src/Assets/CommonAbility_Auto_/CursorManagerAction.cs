/*
 * Exposes cursor management as an ability by passing each call, unchanged, to the static
 * CursorUtility.Instance. The class keeps no fields. Cursor names, paths, levels and the active
 * cursor therefore live wherever that instance keeps them, and every CursorManagerAction reads and
 * writes the same place. A cursor is then addressed by the name given to AddCursor.
 */
using ASETool;
using System;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class CursorManagerAction : CommonAbilityBase, ICursorManagerAction
    {
        public void AddCursor(string name, string strPath, uint level)
        {
            CursorUtility.Instance.AddCursor(name, strPath, level);
        }

        public string currentCursor()
        {
            return CursorUtility.Instance.currentCursor();
        }

        public void DisactiveCursor(string name)
        {
            CursorUtility.Instance.DisactiveCursor(name);
        }

        public int GetCount()
        {
            return CursorUtility.Instance.GetCount();
        }

        public int GetCursorLevel(string name)
        {
            return CursorUtility.Instance.GetCursorLevel(name);
        }

        /// <summary>
        /// Hands the callback to CursorUtility; when it is invoked and what its two strings hold is
        /// decided there.
        /// </summary>
        public void OnChangeAction(Action<string, string> action)
        {
            CursorUtility.Instance.OnChangeAction(action);
        }

        public void RemoveCursor(string name)
        {
            CursorUtility.Instance.RemoveCursor(name);
        }

        public void SetActiveCursor(string name)
        {
            CursorUtility.Instance.SetActiveCursor(name);
        }

        public void SetCursorLevel(string name, uint nLevel)
        {
            CursorUtility.Instance.SetCursorLevel(name, nLevel);
        }

        public void SetCursorPath(string name, string strPath)
        {
            CursorUtility.Instance.SetCursorPath(name, strPath);
        }
    }
}
