/*
 * Builds a phone screen UI: a prefab loaded from Resources is instantiated under a transform, and
 * a PhoneScreenComp is added to the new instance. Button paths, timeouts and answer or hang-up
 * listeners are then forwarded to that component.
 */
using System;
using VLabGeneralAbility;
using UnityEngine;
using VLabGeneralAbility.PhoneScreenComp;

namespace IxroTix
{
    public class CPhoneScreen
    {
        private PhoneScreenComp psc;

        public CPhoneScreen(Transform rootObject, string path)
        {
            Transform _root = rootObject;
            // With an empty path, rootObject stays the parent; otherwise the child found through
            // FindUtility becomes the parent of the new instance.
            if (!string.IsNullOrEmpty(path))
            {
                _root = VLabGeneralAbility.FindUtility.FindChild(_root, path);
            }

            // Resources.Load returns an Object, so the instantiated clone is cast to GameObject
            // before the component is added to it.
            psc = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Items/PhoneScreenItem"), _root)).AddComponent<PhoneScreenComp>();
        }

        /// <summary>
        /// 添加事件监听
        /// </summary>
        /// <param name="_code">0：接电话  1：挂电话</param>
        /// <param name="_action"></param>
        public void AddActionListner(int _code, Action _action)
        {
            psc.AddActionListner(_code, _action);
        }

        public int GetID()
        {
            return psc.GetInstanceID();
        }
        /// <summary>
        /// 初始化组件。
        /// </summary>
        /// <param name="answerBtnPath">接电话按钮</param>
        /// <param name="rejectBtnPath">拒接电话按钮（未用）</param>
        /// <param name="closeChattingBtnPath">结束通话</param>
        /// <param name="closeDialingBtnPath">结束拨打电话（未用）</param>
        /// <param name="_waitAnswerTime">接通电话等待时间</param>
        /// <param name="_afterNoAnswerTime">无人接听方挂电话时间</param>
        /// <param name="_afterOtherOnDialingTime">对方忙时挂电话时间</param>
        /// <returns></returns>
        public bool Init(string answerBtnPath, string rejectBtnPath, string closeChattingBtnPath, string closeDialingBtnPath, float _waitAnswerTime = 20, float _afterNoAnswerTime = 2, float _afterOtherOnDialingTime = 10)
        {
            // The three float defaults (20, 2 and 10) are passed on as given, and the bool result
            // comes from PhoneScreenComp.Init itself.
            return psc.Init(answerBtnPath, rejectBtnPath, closeChattingBtnPath, closeDialingBtnPath, _waitAnswerTime,
                _afterNoAnswerTime, _afterOtherOnDialingTime);
        }
    }
}
