/*
 * Declares collision entries created for an entity id and path. The returned int id selects the
 * entry for its enter, stay and exit callbacks and for WillDestroy.
 */
using ASETool;
using System;

namespace IxroTix
{
    public interface IColInfoAction : ISRBindEntity
    {
        int Create(ulong entityID, string path);
        void SetEnterAction(int id, Action<ulong, string, string> act);
        void SetStayAction(int id, Action<ulong, string, string> act);
        void SetExitAction(int id, Action<ulong, string, string> act);
        void WillDestroy(int id);
    }
}
