namespace VLabGeneralAbility
{
    /// <summary>
    /// 仿真运行状态
    /// </summary>
    public enum RunningState
    {
        Stop = 0,
        Run = 1,
        Pause = 2,
    }

    /// <summary>
    /// 运行时每帧回调，参数为按速率缩放后的帧时间
    /// </summary>
    public delegate void TimeRunningDelegate(float deltaTime);
}
