/*
 * Exposes cursor-style management as an instance object by forwarding every call to the shared
 * CursorStyleManager.Instance, so all instances act on the same registered cursors and listeners.
 * Cursors can be addressed either by the id RigisterCursor returns or by name.
 */
using ASETool;
using LitJson;
using NDVLab.ChemistryEngine.Interface;
using NLua;
using System;
using UnityEngine;
using VLabGeneralAbility;
using VLabInteractiveAbility;

namespace IxroTix
{
    public class CCursorStyle
    {
        public CCursorStyle()
        {
        }

        /// <summary>
        /// Always returns -1, whatever cursors have been registered.
        /// </summary>
        public int GetID()
        {
            return -1;
        }

        public bool CheckStyleExit(string _name)
        {
            return CursorStyleManager.Instance.CheckStyleExit(_name);
        }

        public bool DeleteCursor(int _id)
        {
            return CursorStyleManager.Instance.DeleteCursor(_id);
        }

        public bool DeleteCursor(string _name)
        {
            return CursorStyleManager.Instance.DeleteCursor(_name);
        }

        /// <summary>
        /// The returned id is what the int overloads of SetCursor and DeleteCursor accept.
        /// </summary>
        public int RigisterCursor(string _name, string _path, int _priority)
        {
            return CursorStyleManager.Instance.RigisterCursor(_name, _path, _priority);
        }

        public void SetCursor(int _id)
        {
            CursorStyleManager.Instance.SetCursor(_id);
        }

        public void SetCursor(string _name)
        {
            CursorStyleManager.Instance.SetCursor(_name);
        }

        /// <summary>
        /// The action receives two strings from the manager whenever the cursor changes; pass the
        /// same delegate to RemoveCursorChangeAction to detach it.
        /// </summary>
        public void AddCursorChangeAction(Action<string, string> _action)
        {
            CursorStyleManager.Instance.AddCursorChangeAction(_action);
        }

        public void RemoveCursorChangeAction(Action<string, string> _action)
        {
            CursorStyleManager.Instance.RemoveCursorChangeAction(_action);
        }

        public void SetHotspot(float _x, float _y)
        {
            CursorStyleManager.Instance.SetHotspot(_x, _y);
        }
    }
}
