/*
 * Adds a TimeCtrlManager to an object and forwards timer creation and removal; the id AddTimer
 * returns is the handle RemoveTimer takes.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*===============TimeCtrlManager================*/
public class CTimeCtrl
{
    private TimeCtrlManager obj;
    public CTimeCtrl(GameObject go) {
        obj = go.AddComponent<TimeCtrlManager> ();
    }

    /// <summary>
    /// 添加计时器
    /// </summary>
    /// <returns>添加项的id</returns>
    /// <param name="start">start 延时start秒之后开始倒计时</param>
    /// <param name="interval">interval 计时器每隔interval，更新count计数器.</param>
    /// <param name="callback">Callback.</param>
    public int AddTimer(int start,int interval,Action<int> callback)
    {
        return obj.AddTimer(start,interval,callback);
    }

    /// <summary>
    /// Returns the Unity instance id of the manager component.
    /// </summary>
    public int GetID()
    {
        return obj.GetInstanceID();
    }

    public void RemoveTimer(int timeID)
    {
        obj.RemoveTimer(timeID);
    }
}

}
