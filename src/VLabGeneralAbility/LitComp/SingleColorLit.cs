/*
 * Light source of one LitColorType. The first beam takes that type's colour and wavelength from
 * LitUtils, and the line widens by a fixed step at each further segment. Init stores the settings
 * and then calls Setup.
 */
namespace VLabGeneralAbility.LitComp
{
    /// <summary>
    /// 单色光：一种颜色（折射率随颜色略变：红最小，紫最大），线宽从 initialWidth 起每段增加 deltaWidth
    /// </summary>
    public class SingleColorLit : BaseLit
    {
        LitUtils.LitColorType colorType;
        float initialWidth = 0.025f, deltaWidth = 0.01f;

        public bool Init(LitUtils.LitColorType c, float initialWidth, float deltaWidth, string detectLayer, bool internalUpdate)
        {
            colorType = c;
            this.initialWidth = initialWidth;
            this.deltaWidth = deltaWidth;
            Setup(detectLayer, internalUpdate);
            return true;
        }

        protected override Beam FirstBeam() => new Beam { color = LitUtils.ToColor(colorType), waveLength = LitUtils.WaveLength(colorType) };

        /// <summary>
        /// Width grows linearly: with the defaults 0.025 and 0.01, segment 0 is 0.025 and segment 3
        /// is 0.055. A negative deltaWidth narrows the line instead.
        /// </summary>
        protected override float Width(int segment) => initialWidth + deltaWidth * segment;
    }
}
