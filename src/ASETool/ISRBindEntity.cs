namespace ASETool
{
    /// <summary>
    /// 可绑定到实体的能力
    /// </summary>
    public interface ISRBindEntity
    {
        bool Bind(ulong entityID);
    }
}
