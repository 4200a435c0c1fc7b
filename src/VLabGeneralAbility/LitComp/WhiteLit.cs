/*
 * White light source that starts as one white beam at 0.589. It overrides Split so that the first
 * time the beam meets a non-air body, the beam is replaced by seven beams in LitUtils.Spectrum
 * order, each with its own colour and wavelength. Width grows per segment as in the single-colour
 * source.
 */
using System.Collections.Generic;

namespace VLabGeneralAbility.LitComp
{
    /// <summary>
    /// 白光：第一次折射进入介质时分成红橙黄绿青蓝紫七色，各按自己的折射率前进（棱镜光谱）
    /// </summary>
    public class WhiteLit : BaseLit
    {
        float initialWidth = 0.025f, deltaWidth = 0.01f;

        public bool Init(float initialWidth, float deltaWidth, string detectLayer, bool internalUpdate)
        {
            this.initialWidth = initialWidth;
            this.deltaWidth = deltaWidth;
            Setup(detectLayer, internalUpdate);
            return true;
        }

        protected override Beam FirstBeam() => new Beam { color = LitUtils.ToColor(LitUtils.LitColorType.White), waveLength = 0.589f, white = true };

        protected override float Width(int segment) => initialWidth + deltaWidth * segment;

        protected override IEnumerable<Beam> Split(Beam b, ReLitObj body)
        {
            // Beams that have already split have white set to false, so they pass through
            // unchanged on later hits. An air body never splits light, because its index is 1 for
            // every wavelength.
            if (!b.white || body.medium == LitUtils.MediumType.Air)
            {
                yield return b;
                yield break;
            }
            foreach (var c in LitUtils.Spectrum)
            {
                // Each spectral beam starts from b and swaps in its colour's wavelength, so any
                // index looked up for it is the dispersed value for that colour.
                Beam s = b;
                s.white = false;
                s.color = LitUtils.ToColor(c);
                s.waveLength = LitUtils.WaveLength(c);
                yield return s;
            }
        }
    }
}
