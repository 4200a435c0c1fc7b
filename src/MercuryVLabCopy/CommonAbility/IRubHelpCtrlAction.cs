/*
 * Declares an ISRBindEntity contract taking start and end paths and an int container type.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface IRubHelpCtrlAction : ISRBindEntity
    {
        void InitPath(string startpath, string endpath);
        void SetContainerType(int value);
    }
}
