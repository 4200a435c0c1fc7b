/*
 * Groups shared constants, here an enum that names the three axes.
 */
namespace VLabGeneralAbility
{
    public static class Constant
    {
        /// <summary>旋转轴：0=X, 1=Y, 2=Z</summary>
        public enum AxisType
        {
            X,
            Y,
            Z
        }
    }
}
