/*
 * Wraps one follow-rotate worker, built from a path on this ability's GameObject, and forwards
 * gear and angle-range settings to it.
 */
using Autofac;
using UnityEngine;
using ASETool;

/// <summary>
/// 类说明：CFollowRotateAction
/// 与旋转标尺相互交互的相关函数
/// 1.初始化 & 档位 & 角度范围
/// </summary>
namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    internal class CFollowRotateAction : CommonAbilityBase, IFollowRotateAction, ISRBindEntity
    {
        private CFollowRotate _work = null;

        public bool Init(string path, int axisType)
        {
            // A second Init returns false and keeps the first worker. SetGears and SetRangle need
            // Init to have run first, because _work starts as null.
            if (_work != null) return false;
            _work = new CFollowRotate(GO, path);
            _work.Init(axisType);
            return true;
        }
        public bool SetGears(float[] gears)
        {
            return _work.SetGears(gears);
        }
        public bool SetRangle(float minAngle,float maxAngle)
        {
            return _work.SetRangle(minAngle, maxAngle);
        }
    }
}
