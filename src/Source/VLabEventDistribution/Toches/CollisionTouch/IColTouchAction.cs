/*
 * Declares collision instances created from a path. InitCollision returns an int id that every
 * other member takes first.
 */
using ASETool;
using System;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 碰撞接口
    /// </summary>
    public interface IColTouchAction : ISRBindEntity
    {
        int InitCollision(string path);
        /// <summary>
        /// Attaches an entity id and path to an existing instance, whereas IColInfoAction takes
        /// them at creation.
        /// </summary>
        void SetColInfo(int id, ulong entityId, string path);

        void ClearAllData(int id);

        void SetEnterAction(int id, Action<ulong, string, string> act);
        void SetStayAction(int id, Action<ulong, string, string> act);
        void SetExitAction(int id, Action<ulong, string, string> act);

        void WillDestroy(int id);
    }
}
