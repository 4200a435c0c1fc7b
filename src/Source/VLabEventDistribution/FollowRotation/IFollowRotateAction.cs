/*
 * Declares Init with a path and an int axis type, followed by range and gear setters that take
 * floats and return bool.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IFollowRotateAction : ISRBindEntity
    {
        //绑定转动的模型物体
        bool Init(string path, int axisType);
        //设置转头最大范围
        bool SetRangle(float minAngle,float maxAngle);

        //设置转头档位
        bool SetGears(float[] gears);


    }
}
