/*
 * Exposes a phone screen to the agent system through a cached IxroTix.IPhoneScreenAction, adding
 * argument checks and exception logging around the forwarded calls. CreatePhoneScreen,
 * InitPhoneScreen and AddActionListner check their arguments with CheckType before calling the
 * action. When a check fails, they return -1 or false, or return without acting. Any exception
 * thrown inside their try blocks is caught, and its message is logged through Debug.LogError.
 */
using AgentAttributeInCSharp;
using NLua;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabPhoneScreen : AgentSystem.AgentComponentBase
    {
        IxroTix.IPhoneScreenAction _action = null;
        /// <summary>
        /// Cached after the first non-null GetAction result; a null result is looked up again on
        /// the next access.
        /// </summary>
        IxroTix.IPhoneScreenAction action
        {
            get
            {
                if (_action == null)
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IPhoneScreenAction>(this);
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public int CreatePhoneScreen(ulong _entityID, string _path)
        {
            int iRet = -1;
            try
            {
                // The ulong check always passes, because a non-nullable value type is never null;
                // only the path can fail.
                if (!CheckType<ulong>(_entityID, 1))
                    return iRet;

                if (!CheckType<string>(_path, 2))
                    return iRet;
                return action.CreatePhoneScreen(_entityID, _path);
            }
            catch(Exception ex)
            {
                Debug.LogError("Error: " + ex.Message);
            }

            return iRet;

        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool InitPhoneScreen(string answerBtnPath, string rejectBtnPath, string closeChattingBtnPath, string closeDialingBtnPath, float _waitAnswerTime = 20, float _afterNoAnswerTime = 2, float _afterOtherOnDialingTime = 10)
        {
            bool bRet = false;
            try
            {
                if (!CheckType<string>(answerBtnPath, 1))
                    return bRet;
                if (!CheckType<string>(rejectBtnPath, 2))
                    return bRet;
                if (!CheckType<string>(closeChattingBtnPath, 3))
                    return bRet;
                if (!CheckType<string>(closeDialingBtnPath, 4))
                    return bRet;

                // All three timings must be positive. For example, _afterNoAnswerTime = 0 returns
                // false before the action is called.
                if (_waitAnswerTime <= 0 || _afterNoAnswerTime <= 0 || _afterOtherOnDialingTime <= 0)  
                    return bRet;

                return action.InitPhoneScreen(answerBtnPath, rejectBtnPath, closeChattingBtnPath, closeDialingBtnPath, _waitAnswerTime, _afterNoAnswerTime, _afterOtherOnDialingTime);
            }
            catch (Exception ex)
            {
                Debug.LogError("Error: " + ex.Message);
            }

            return bRet;
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void AddActionListner(int _code, LuaFunction _action)
        {
            try
            {
                if (!CheckType<int>(_code, 1))
                    return;
                if (!CheckType<LuaFunction>(_action, 2))
                    return;

                // The Lua function is wrapped in a parameterless callback that calls it with only
                // the owner's insTable.
                action.AddActionListner(_code, () =>
                {
                    if (_action == null)
                        return;

                    _action.Call(Owner.insTable);
                });
            }
            catch (Exception ex)
            {
                Debug.LogError("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Passes any non-null value. Otherwise it logs a message containing the 1-based argument
        /// position and returns false. For int and ulong arguments it can never fail.
        /// </summary>
        private bool CheckType<T>(T _value, int _index)
        {
            if (_value != null)
            {
                return true;
            }
            else
            {
                Debug.Log("第" + _index + "个参数不符合规范！");
                return false;
            }
        }
    }
}
