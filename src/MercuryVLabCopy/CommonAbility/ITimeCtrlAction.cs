/*
 * Declares an ISRBindEntity contract: AddTimer returns an int, and RemoveTimer takes an int
 * timeID.
 */
using ASETool;
using System;

namespace IxroTix
{
    public interface ITimeCtrlAction : ISRBindEntity
    {

        int AddTimer(int start, int interval, Action<int> callback);
        void RemoveTimer(int timeID);
    }
}
