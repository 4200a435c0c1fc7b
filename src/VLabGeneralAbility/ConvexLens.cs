/*
 * Simulates a thin-lens bench from transforms found under this object. Init finds the lens, focal
 * markers, candle and screen, and takes the focal length from the lens-to-front distance, signed
 * by lens type. OnFocusLengthChanged moves both markers and recomputes. OnPositionChanged must be
 * called whenever the candle, lens or screen moves. It measures distances along the lens forward
 * axis, updates the public optical results and places a clone of the candle as the image, creating
 * the clone on first use.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 透镜成像台：透镜、两侧焦点标记、物体（蜡烛）和光屏。按薄透镜公式 1/v = 1/f − 1/u 求像距、放大率和虚实；
    /// 实像且光屏上清晰度大于 0 时，光屏上出现物体的倒立缩放副本（"Image"），否则隐藏
    /// </summary>
    public class ConvexLens : MonoBehaviour
    {
        Transform lens, front, back, target, screen;
        GameObject image;
        int type;
        float focus;

        public float ImageDistance { get; private set; }
        public float Magnification { get; private set; }
        public bool IsReal { get; private set; }
        public float Sharpness { get; private set; }

        /// <param name="type">0 凸透镜（f &gt; 0） 1 凹透镜（f &lt; 0）</param>
        public void Init(int type, string path, string front, string back, string target, string screen)
        {
            this.type = type;
            lens = FindUtility.FindChild(transform, path);
            this.front = FindUtility.FindChild(transform, front);
            this.back = FindUtility.FindChild(transform, back);
            this.target = FindUtility.FindChild(transform, target);
            this.screen = FindUtility.FindChild(transform, screen);
            // Init must run before the other methods, because they use these transforms and the
            // focal length.
            focus = Signed(Vector3.Distance(lens.position, this.front.position));
        }

        public void OnFocusLengthChanged(float f)
        {
            focus = Signed(f);
            front.position = lens.position - lens.forward * Mathf.Abs(f);
            back.position = lens.position + lens.forward * Mathf.Abs(f);
            OnPositionChanged();
        }

        public void OnPositionChanged()
        {
            Vector3 axis = lens.forward;
            // u is positive when the candle lies behind the lens along its forward axis, that is,
            // on the object side.
            float u = Vector3.Dot(lens.position - target.position, axis);
            // Example with f = 10 and u = 15: 1/v = 1/10 − 1/15 = 1/30, so v = 30 and the
            // magnification is −2, an inverted image twice the size.
            ImageDistance = 1 / (1 / focus - 1 / u);
            Magnification = -ImageDistance / u;
            // Only a converging lens with the object beyond the focus counts as forming a real
            // image.
            IsReal = focus > 0 && u > focus;
            float screenDistance = Vector3.Dot(screen.position - lens.position, axis);
            // Sharpness falls linearly from 1 when the screen is at the image distance to 0 when
            // it is |f| or more away; with f = 10, v = 30 and the screen at 25, it is 0.5.
            Sharpness = 1 - Mathf.Clamp01(Mathf.Abs(screenDistance - ImageDistance) / Mathf.Abs(focus));
            if (image == null)
            {
                // The clone is created once and then reused; it is not given a parent.
                image = Instantiate(target.gameObject);
                image.name = "Image";
            }
            image.SetActive(IsReal && Sharpness > 0);
            // 像在光屏上：横向偏移乘放大率，绕光轴转 180°，大小乘 |m|
            Vector3 offset = Vector3.ProjectOnPlane(target.position - lens.position, axis);
            image.transform.position = lens.position + axis * screenDistance + offset * Magnification;
            image.transform.rotation = Quaternion.AngleAxis(180, axis) * target.rotation;
            image.transform.localScale = target.lossyScale * Mathf.Abs(Magnification);
        }

        float Signed(float f) => type == 1 ? -Mathf.Abs(f) : Mathf.Abs(f);
    }
}
