/*
 * Material kinds, numbered explicitly as conductor 0 and nonconductor 1.
 */
namespace VLabGeneralAbility
{
    /// <summary>实验物体材料：导体、绝缘体</summary>
    public enum EObjectMaterial
    {
        Conductor = 0,
        Nonconductor = 1,
    }
}
