/*
 * Declares friction touch entries created for an entity id and path with a time and a count. The
 * int that InitFriction returns is the type of id that the mode and callback setters take first.
 */
using System;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IFrictionTouchAction : ISRBindEntity
    {

        int InitFriction(ulong entityID, string path, float time, int Count);

        void SetFrictionMode(int id,int mode);

        void SetOnFriction(int id, Action<ulong, string, string> act);

        void SetOnBenginFriction(int id, Action<ulong, string, string> act);

        void SetOnEndFriction(int id, Action<ulong, string, string> act);
    }
}
