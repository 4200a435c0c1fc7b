/*
 * Declares Create on a named child, a parameterless Destroy, and an int direction setter.
 */
using ASETool;

namespace IxroTix
{
    /// <summary>
    /// 容器液体抽吸接口
    /// </summary>
    public interface IContainerLiquidSuction : ISRBindEntity
    {
        void Create(string childName);
        void Destroy();
        void SetLiquidDirection(int value);
    }
}
