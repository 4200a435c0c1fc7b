namespace IxroTix
{
    /// <summary>
    /// 流体类型，即 Chemicals.db 中 TbFlow/TbPHValue 的 FlowTypeID
    /// </summary>
    public enum EChemicalFlowType
    {
        Liquid = 0,
        Smoke = 1,
        FlowSolid = 2,
    }
}
