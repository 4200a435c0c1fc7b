/*
 * Holds at most one CPhoneScreen per action instance. CreatePhoneScreen builds it under the
 * entity's agent at the given path and returns its ID. Later calls log a message and return 0
 * instead. InitPhoneScreen and AddActionListner forward to that screen, so CreatePhoneScreen must
 * run before either of them.
 */
using Autofac;
using System;

namespace IxroTix
{
    /// <summary>
    /// 手机屏幕
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    class Action_PhoneScreen : CommonAbilityBase, IPhoneScreenAction
    {


        
        CPhoneScreen _ps;
        
        public void AddActionListner(int _code, Action _action)
        {
            _ps.AddActionListner(_code,_action);
        }

        public int CreatePhoneScreen(ulong _entityID, string  _path)
        {
            if (_ps == null)
            {
                _ps = new CPhoneScreen(EntityMgr.GetAgentById(_entityID).agentObj.transform,_path);
                return _ps.GetID();
            }
            // This path leaves the first screen in place, even if the entity or path differ from
            // the first call.
            UnityEngine.Debug.Log("已在该元器件上创建该组件");
            return 0;
        }

        public bool InitPhoneScreen(string answerBtnPath, string rejectBtnPath, string closeChattingBtnPath, string closeDialingBtnPath, float _waitAnswerTime = 20, float _afterNoAnswerTime = 2, float _afterOtherOnDialingTime = 10)
        {
            return _ps.Init(answerBtnPath, rejectBtnPath, closeChattingBtnPath, closeDialingBtnPath, _waitAnswerTime, _afterNoAnswerTime, _afterOtherOnDialingTime);

        }
    }
}
