/*
 * Exposes Unity's Mathf functions as the IMath ability; each method returns its Mathf result
 * unchanged, and no state is kept.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
   //数学计算
    [Autofac.RegisterAttribute(Singleton = false)]
    class MathAction : CommonAbilityBase, IMath
{
        /// <summary>
        /// The trigonometric methods work in radians, and Acos and Asin give NaN for inputs outside
        /// -1 to 1.
        /// </summary>
        public float Acos(float f)
        {
            return Mathf.Acos(f);
        }

        public float Asin(float f)
        {
            return Mathf.Asin(f);
        }

        public float Atan(float f)
        {
            return Mathf.Atan(f);
        }

        public float Cos(float f)
        {
            return Mathf.Cos(f);
        }

        public float Log(float f)
        {
            return Mathf.Log(f);
        }

        /// <summary>
        /// Gives the logarithm of f in base p, for example Log(8, 2) gives 3; the one-argument
        /// overload uses base e.
        /// </summary>
        public float Log(float f, float p)
        {
            return Mathf.Log(f, p);
        }

        public float Log10(float f)
        {
            return Mathf.Log10(f);
        }

        public float Pow(float f, float p)
        {
            return Mathf.Pow(f, p);
        }

        public float Sin(float f)
        {
            return Mathf.Sin(f);
        }

        public float Sqrt(float f)
        {
            return Mathf.Sqrt(f);
        }

        public float Tan(float f)
        {
            return Mathf.Tan(f);
        }
    }
}
