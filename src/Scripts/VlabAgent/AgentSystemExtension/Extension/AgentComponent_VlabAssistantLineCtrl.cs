/*
 * Forwards assistant-line and measuring-tool calls from the agent system to an
 * IAssistantLineCtrlAction, which is obtained through GetAction on first use and cached in
 * _action. Unlike the hologram component, this one checks no arguments and catches no exceptions,
 * so failures in the action reach the caller.
 */
using AgentAttributeInCSharp;
using IxroTix;
using AgentSystem;
using UnityEngine;
using ASETool;

namespace AgentSystemExtension
{
    class AgentComponent_VLabAssistantLineCtrl : AgentComponentBase
    {
        private IAssistantLineCtrlAction action
        {
            get
            {
                // The lookup repeats on each access until it yields a non-null action, and after
                // that the cached action is reused.
                if (_action == null)
                {
                    _action = this.GetAction<IAssistantLineCtrlAction>();
                }
                return _action;
            }
        }
        private IAssistantLineCtrlAction _action = null;
        [AgentAttriInFunction]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }
        /// <summary>
        /// 创建辅助线
        /// </summary>
        /// <param name="path"></param>
        /// <param name="_type">暂不使用</param>
        /// <param name="_rot">辅助线初始旋转角度</param>
        [AgentAttriInFunction]
        public void CreateAssLine(string path, int _type,Vector3 _rot)
        {
            action.CreateAssLine(path, _type, _rot);
        }

        [AgentAttriInFunction]
        public void SetUIActive(bool _value)
        {
            action.SetUIActive(_value);
        }

        [AgentAttriInFunction]
        public void CaculateDistance(Vector3 _startpos, Vector3 _endpos, Vector3 offset, bool islocal = true)
        {
            // When the caller omits islocal it defaults to true, and that value is passed through
            // unchanged.
            action.CaculateDistance(_startpos, _endpos, offset, islocal);
        }
        /// 切换测量工具类型
        /// <param name="_type">类型</param>
        [AgentAttriInFunction]
        public void ChangeMeterType(int _type)
        {
            action.ChangeMeterType(_type);
        }
    }


}
