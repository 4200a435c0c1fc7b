/*
 * Declares close-range entries created for an entity id and path. The returned int id selects the
 * entry for its distance and for its three callbacks, each taking a ulong and a string.
 */
using ASETool;
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public interface ICloseInfoAction : ISRBindEntity
    {
        int CreatCloseInfo(ulong entityID, string path);

        void SetDistance(int id, float distance);


        void SetOnBeginByClose(int id, Action<ulong, string> action);
        void SetOnByClose(int id, Action<ulong, string> action);
        void SetOnEndByClose(int id, Action<ulong, string> action);
    }
}
