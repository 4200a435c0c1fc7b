/*
 * Drives an incoming-call screen as a small state machine: Idle, Ringing, Chatting and NoAnswer.
 * Init wires the answer and end-call buttons and immediately puts the phone into Ringing. Button
 * clicks and the Update timer move the state forward. Each move into Chatting or back to Idle
 * fires the listener list registered under code 0 or code 1. Listeners must be added with
 * AddActionListner before the matching transition, because they are not replayed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace VLabGeneralAbility.PhoneScreenComp
{
    /// <summary>
    /// 手机来电屏幕：来电响铃，点接听进入通话（回调 0：接电话），点结束通话挂断（回调 1：挂电话）；
    /// 响铃 waitAnswerTime 秒无人接听则显示无人接听，afterNoAnswerTime 秒后挂断（回调 1）。
    /// 拒接、结束拨打按钮未用；对方忙（afterOtherOnDialingTime）没有调用方能进入，不用。
    /// </summary>
    public class PhoneScreenComp : MonoBehaviour
    {
        public enum PhoneState { Idle, Ringing, Chatting, NoAnswer }

        /// <summary>
        /// Maps each callback code to the actions fired for it, in the order they were registered.
        /// </summary>
        private readonly Dictionary<int, List<Action>> _listeners = new Dictionary<int, List<Action>>();
        private float _waitAnswerTime;
        private float _afterNoAnswerTime;
        /// <summary>
        /// Counts seconds spent in the current Ringing or NoAnswer phase; it is reset when ringing
        /// turns into NoAnswer.
        /// </summary>
        private float _timer;

        public PhoneState State { get; private set; }

        public bool Init(string answerBtnPath, string rejectBtnPath, string closeChattingBtnPath, string closeDialingBtnPath,
            float waitAnswerTime, float afterNoAnswerTime, float afterOtherOnDialingTime)
        {
            Button answer = FindButton(answerBtnPath);
            Button closeChatting = FindButton(closeChattingBtnPath);
            // Both buttons are looked up before either listener is attached. If one is missing,
            // nothing is wired, the state stays as it was, and false is returned.
            if (answer == null || closeChatting == null)
                return false;
            answer.onClick.AddListener(OnAnswer);
            closeChatting.onClick.AddListener(HangUp);
            _waitAnswerTime = waitAnswerTime;
            _afterNoAnswerTime = afterNoAnswerTime;
            State = PhoneState.Ringing;
            _timer = 0;
            return true;
        }

        /// <param name="code">0：接电话  1：挂电话</param>
        public void AddActionListner(int code, Action action)
        {
            // The list for a code is created on first use, so a code may be registered before it
            // is ever fired.
            if (!_listeners.ContainsKey(code))
                _listeners[code] = new List<Action>();
            _listeners[code].Add(action);
        }

        private Button FindButton(string path)
        {
            Transform t = FindUtility.FindChild(transform, path);
            Button button = t == null ? null : t.GetComponent<Button>();
            if (button == null)
                Debug.LogError("PhoneScreenComp Init ERROR : 没有找到按钮 = " + path);
            return button;
        }

        private void OnAnswer()
        {
            // Clicks outside Ringing are ignored, so answering twice or after a timeout fires
            // nothing.
            if (State != PhoneState.Ringing)
                return;
            State = PhoneState.Chatting;
            Fire(0);
        }

        private void HangUp()
        {
            // Hanging up is accepted from Chatting or from NoAnswer only, so code 1 fires at most
            // once per call.
            if (State != PhoneState.Chatting && State != PhoneState.NoAnswer)
                return;
            State = PhoneState.Idle;
            Fire(1);
        }

        private void Fire(int code)
        {
            // The list is copied before invoking, so a listener can register further actions while
            // the event is firing.
            if (_listeners.TryGetValue(code, out var list))
                foreach (var action in list.ToArray())
                    action();
        }

        void Update()
        {
            if (State != PhoneState.Ringing && State != PhoneState.NoAnswer)
                return;
            _timer += Time.deltaTime;
            if (State == PhoneState.Ringing && _timer >= _waitAnswerTime)
            {
                State = PhoneState.NoAnswer;
                // The timer restarts here, so afterNoAnswerTime counts from the moment NoAnswer
                // begins. Example: with waitAnswerTime 10 and afterNoAnswerTime 3, an unanswered
                // call hangs up about 13 seconds after Init.
                _timer = 0;
            }
            else if (State == PhoneState.NoAnswer && _timer >= _afterNoAnswerTime)
            {
                HangUp();
            }
        }
    }
}
