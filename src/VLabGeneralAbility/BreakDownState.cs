/*
 * Two states reported by BreakDownAbility: renderers shown, or renderers hidden.
 */
namespace VLabGeneralAbility
{
    public enum BreakDownState
    {
        Normal = 0,
        Broken = 1,
    }
}
