/*
 * Logs an error inside a rich-text colour tag; Color(1, 0.5, 0) becomes <color=#ff7f00>, as each
 * clamped channel times 255 truncates to two hex digits.
 */
using UnityEngine;

namespace ASEVLabMessageUnity
{
    public static class ColoredLogger
    {
        /// <summary>
        /// 以颜色标签输出错误
        /// </summary>
        public static void LogError(Color c, string msg)
        {
            Debug.LogError(string.Format("<color=#{0:x2}{1:x2}{2:x2}>{3}</color>", (int)(Mathf.Clamp01(c.r) * 255), (int)(Mathf.Clamp01(c.g) * 255), (int)(Mathf.Clamp01(c.b) * 255), msg));
        }
    }
}
