/*
 * Declares an ISRBindEntity contract: CreatePhoneScreen returns an int, and InitPhoneScreen takes
 * four button paths and three float times that default to 20, 2 and 10. AddActionListner keys an
 * Action by an int code.
 */
using ASETool;
using System;
namespace IxroTix
{
    /// <summary>
    /// 手机屏幕
    /// </summary>
  public interface IPhoneScreenAction:ISRBindEntity
    {
        int CreatePhoneScreen(UInt64 _entityID, string _path);
        bool InitPhoneScreen(string answerBtnPath, string rejectBtnPath, string closeChattingBtnPath, string closeDialingBtnPath,
            float _waitAnswerTime = 20, float _afterNoAnswerTime = 2, float _afterOtherOnDialingTime = 10);
        void AddActionListner(int _code, Action _action);
    }
}
