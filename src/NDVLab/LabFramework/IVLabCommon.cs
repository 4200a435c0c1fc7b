namespace NDVLab.LabFramework
{
    /// <summary>
    /// 实验室公共设置
    /// </summary>
    public interface IVLabCommon
    {
        /// <summary>
        /// true：资源从 Resources 读取；false：从资源包（ElementAssetLoader）读取
        /// </summary>
        bool UseLocalResource { get; }
    }
}
