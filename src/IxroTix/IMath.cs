using ASETool;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 数学
    /// </summary>
    public interface IMath:ISRBindEntity
    {
        /// <summary>
        /// 正弦
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Sin(float f);
        /// <summary>
        /// 余弦
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Cos(float f);
        /// <summary>
        /// 正切
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Tan(float f);
        /// <summary>
        /// 反正弦
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Asin(float f);
        /// <summary>
        /// 反余弦
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Acos(float f);
        /// <summary>
        /// 反正切
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Atan(float f);
        /// <summary>
        /// 开平方
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Sqrt(float f);
        /// <summary>
        /// 乘方
        /// </summary>
        /// <param name="f"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        float Pow(float f,float p);
        /// <summary>
        /// log
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Log(float f);
        /// <summary>
        /// logp(f)
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Log(float f,float p);
        /// <summary>
        /// log10
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        float Log10(float f);
    }
}
