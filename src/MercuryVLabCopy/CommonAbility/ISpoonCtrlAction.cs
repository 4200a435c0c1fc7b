/*
 * Declares an ISRBindEntity contract with a single InitPath that takes one path string.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface ISpoonCtrlAction:ISRBindEntity
    {
        void InitPath(string _path);
    }
}
