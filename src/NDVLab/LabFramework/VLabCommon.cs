/*
 * A single shared IVLabCommon whose UseLocalResource is fixed at true.
 */
namespace NDVLab.LabFramework
{
    /// <summary>
    /// 实验室公共设置：资源取自本地 Resources
    /// </summary>
    [Autofac.Register(Singleton = true)]
    class VLabCommon : IVLabCommon
    {
        public bool UseLocalResource
        {
            get { return true; }
        }
    }
}
