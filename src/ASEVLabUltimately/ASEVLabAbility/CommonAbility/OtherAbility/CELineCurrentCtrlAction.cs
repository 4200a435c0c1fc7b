/*
 * Passes current-path setup, status refresh, direction and texture tiling calls for GO to one
 * CELineCurrentCtrl built on first use. Values go through unchecked, so the ranges allowed for
 * SetCurrentDir and SetMatTilling depend on CELineCurrentCtrl.
 */
using ASETool;
using SRVLLogicAction;
using UnityEngine;
namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    ///<summary>
    /// 类说明：CELineCurrentCtrlAction 
    /// </summary>
    internal class CELineCurrentCtrlAction : CommonAbilityBase, IELineCurrentCtrlAction, ISRBindEntity
    {
        private CELineCurrentCtrl _work = null;
        /// <summary>
        /// Builds the controller from GO the first time any method runs, so GO must be available by
        /// then; the same instance then serves every later call on this action.
        /// </summary>
        private CELineCurrentCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CELineCurrentCtrl(GO);
                }
                return _work;
            }
        }
        /// <summary>
        /// [电子交互API] 改变对象材质的电流路径 
        /// </summary>
        public void InitPath(string path)
        {
            work.InitPath(path);
        }

        /// <summary>
        /// [电子交互API] 更新电流状态 
        /// </summary>
        public void UpdateCurrentStatus()
        {
            work.UpdateCurrentStatus();
        }

        /// <summary>
        /// [电子交互API] 设置电流方向 
        /// </summary>
        public void SetCurrentDir(float value)
        {
            work.SetCurrentDir(value);
        }

        /// <summary>
        /// [电子交互API] 设置贴图密度 
        /// </summary>
        public void SetMatTilling(float _input)
        {
            work.SetMatTilling(_input);
        }
    }
}
