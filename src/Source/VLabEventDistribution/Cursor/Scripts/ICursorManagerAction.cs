/*
 * Declares a cursor registry keyed by name. Cursors are added with an image path and a uint level,
 * then updated, removed, activated or deactivated by name. Change listeners receive two strings.
 */
using ASETool;
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary>
    /// 自定义鼠标管理接口
    /// </summary>
    public interface ICursorManagerAction : ISRBindEntity
    {

        void AddCursor(string name, string strPath, uint level);

        void RemoveCursor(string name);

        void SetCursorPath(string name, string strPath);

        int GetCount();

        void SetCursorLevel(string name, uint nLevel);
        
        /// <summary>
        /// Returns the level as an int, while AddCursor and SetCursorLevel take it as a uint.
        /// </summary>
        int GetCursorLevel(string name);
        /// <summary>
        /// 激活鼠标
        /// </summary>
        /// <param name="name"></param>
        void SetActiveCursor(string name);

        /// <summary>
        /// 关闭鼠标
        /// </summary>
        /// <param name="name"></param>
        void DisactiveCursor(string name);

        string currentCursor();
        
        void OnChangeAction(Action<string, string> action);
    }
}
