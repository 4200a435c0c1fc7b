/*
 * Declares an ISRBindEntity contract: InitYaQiangJi returns an int, and SetPress takes an int id
 * and a float press.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface IYaQiangJiCtrlAction : ISRBindEntity
    {
        int InitYaQiangJi(string path);
        void SetPress(int id,float press);
    }
}
