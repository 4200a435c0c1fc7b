namespace VLabGeneralAbility.Adsorb
{
    /// <summary>
    /// 父物体吸附方式（与 CParentAdsorb 的 0 相对距离、1 相对角度、2 相对角度绝对距离 对应）
    /// </summary>
    public static class ADSORBTPYE
    {
        public const int DIST = 0;
        public const int VIEW = 1;
        public const int SURFACE = 2;
    }
}
