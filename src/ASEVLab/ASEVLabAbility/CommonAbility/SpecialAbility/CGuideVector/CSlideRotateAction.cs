/*
 * Builds one CSlideRotate for GO from a path and an axis type on the first Init call; every later
 * Init returns false and leaves the existing instance as it was.
 */
using Autofac;
using UnityEngine;
using ASETool;

/// <summary>
/// 类说明：CSlideRotateAction
/// 与旋转标尺相互交互的相关函数
/// 1.实现标尺的基本能力 -- 拖动
///
/// </summary>
namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    internal class CSlideRotateAction : CommonAbilityBase, ISlideRotateAction, ISRBindEntity
    {
        private CSlideRotate _work = null;
        public bool Init(string path, int axisType)
        {
            if (_work != null) return false;
            _work = new CSlideRotate(GO, path);
            _work.Init(axisType);
            return true;
        }
      
    }
}
