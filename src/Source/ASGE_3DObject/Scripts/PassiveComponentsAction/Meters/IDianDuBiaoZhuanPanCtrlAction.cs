/*
 * Create binds a dial by path and returns bool. IsPowerOn and Power are read-write properties, and
 * Init takes no arguments.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    //仪表盘行为
    public interface IDianDuBiaoZhuanPanCtrlAction : ISRBindEntity
    {
        //绑定仪表盘转盘
        bool Create(string panPath);

        bool IsPowerOn
        {
            get;
            set;
        }

        float Power
        {
            get;
            set;
        }
        
        void Init();

    }
}
