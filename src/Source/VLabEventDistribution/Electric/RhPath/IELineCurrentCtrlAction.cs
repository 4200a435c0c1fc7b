using UnityEngine;
using ASETool;

namespace IxroTix
{
    //电流线
    public interface IELineCurrentCtrlAction : ISRBindEntity
    {

        /// <summary>
        /// 初始化电流线
        /// </summary>
        /// <param name="path"></param>
        void InitPath(string path);

        //更新电流方向
        void UpdateCurrentStatus();
        //更改电流方向
        void SetCurrentDir(float value);
        //改变贴图动画速度
        void SetMatTilling(float _input);
    }
}
