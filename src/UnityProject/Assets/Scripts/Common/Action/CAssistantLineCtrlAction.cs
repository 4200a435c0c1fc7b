/*
 * Forwards assistant line commands to one CAssistantLineCtrl, which is created from GO on first
 * use. These commands create a line, compute a distance, show or hide its UI and switch the meter
 * type.
 */
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CAssistantLineCtrlAction : CommonAbilityBase, IAssistantLineCtrlAction, ISRBindEntity
    {
        private CAssistantLineCtrl _work = null;

        /// <summary>
        /// Builds the controller on first access from any public method. Once _work is set it is no
        /// longer null, so later changes to GO are not picked up.
        /// </summary>
        private CAssistantLineCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CAssistantLineCtrl(GO);
                }

                return _work;
            }
        }

        /// <summary>
        /// Every call shares the same controller, so a line created here and the later distance, UI
        /// and meter calls all act on one object.
        /// </summary>
        public void CreateAssLine(string path, int _type, Vector3 _rot)
        {
            work.CreateAssLine(path, _type, _rot);
        }

        /// <summary>
        ///计算距离
        /// </summary>
        /// <param name="_startpos">距离点的起始位置</param>
        /// <param name="_endpos">距离点的结束位置</param>
        /// <param name="offset">距离点的偏移值</param>
        /// <param name="islocal">是否使用相对于父物体的坐标</param>
        public void CaculateDistance(Vector3 _startpos, Vector3 _endpos, Vector3 offset, bool islocal)
        {
            work.CaculateDistance(_startpos, _endpos, offset, islocal);
        }

        /// <summary>
        /// 辅助线的界面内容是否显示
        /// </summary>
        /// <param name="value"></param>
        public void SetUIActive(bool value)
        {
            work.SetUIActive(value);
        }

        /// <summary>
        /// 改变指针类型
        /// </summary>
        /// <param name="_type"></param>
        public void ChangeMeterType(int _type)
        {
            work.ChangeMeterType(_type);
        }
    }
}
