/*
 * The two material kinds differ only in the Spreads flag they give BaseChargeComponent: true for
 * conductors and false for insulators.
 */
namespace VLabGeneralAbility
{
    /// <summary>导体：电荷在所有非独立 CTC 之间均分</summary>
    public class ConductorChargeComponent : BaseChargeComponent
    {
        protected override bool Spreads => true;
    }

    /// <summary>绝缘体：电荷留在产生它的 CTC 上</summary>
    public class NonconductorChargeComponent : BaseChargeComponent
    {
        protected override bool Spreads => false;
    }
}
