/*
 * Declares interference instances that InitInterference creates from a path, an int mode, a
 * maximum distance and an update flag. It returns an int id, and every setter and
 * UpdateProjectorDirection takes that id as its first argument, so one entity can address several
 * instances separately.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    //干涉部分接口
    public interface IInterferenceCtrlAction : ISRBindEntity
    {
        //干涉初始化绑定
        int InitInterference(string path,int mode,float maxdistance,bool isupdate);
        //修改工作模式
        void SetInterferenceMode(int interferenceid,int mode);
        //修改投影大小
        void SetProjectorSize(int interferenceid,float size);
        //修改投影的开关
        void SetProjectorSwitch(int interferenceid,bool isOpen);
        //修改投影的位置偏移
        void SetFarOffect(int interferenceid,float offect);

        //修改干涉强弱
        void SetInterferenceStrength(int interferenceid,float strength);

        //修改干涉的颜色
        void SetInterferenceColor(int interferenceid,Color color);

        //修改干涉条纹密度
        void SetInterferenceRate(int interferenceid,int color);

        //修改干涉条纹显示的形式
        void SetInterferenceShowMode(int interferenceid,int mode);

        //修改干涉强度衰减范围
        void SetInterferenceOffect(int interferenceid,float offect);

        /// <summary>
        /// Takes only the instance id and no direction value. Any direction it applies comes from
        /// the instance, not from the caller.
        /// </summary>
        void UpdateProjectorDirection(int interferenceid);
    }
}
