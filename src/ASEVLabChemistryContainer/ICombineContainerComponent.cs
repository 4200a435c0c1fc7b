/*
 * Lets a container built from parts hand out the chemistry container on a named child object.
 */
namespace ASEVLabChemistryContainer
{
    /// <summary>
    /// 组合容器：按子物体名取其中的子化学容器
    /// </summary>
    public interface ICombineContainerComponent
    {
        IVLabChemistryContainerComponent GetChildContainer(string childName);
    }
}
