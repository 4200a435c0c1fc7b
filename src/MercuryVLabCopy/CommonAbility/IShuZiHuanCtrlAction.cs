/*
 * Declares an ISRBindEntity contract: Create returns an int, and Init takes an int id. IsPowerOn,
 * Power and Num are read-write properties.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface IShuZiHuanCtrlAction : ISRBindEntity
    {
        int Create(string shuZiHuanPath);
        bool IsPowerOn { set; get; }
        float Power { set; get; }
        int Num { set; get; }
        void Init(int shuZiHuanID);
    }
}
