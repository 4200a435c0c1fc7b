/*
 * Marks a container's pour point and stores how contents leave it, with Stream as the default.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 倒出效果：挂在容器的倒出点上，记下倒出的方式
    /// </summary>
    public class PourWaterEffect : MonoBehaviour
    {
        /// <summary>倒出方式：滴、水流（默认）、粉末</summary>
        public enum PouringType { Drop = 0, Stream = 1, Powder = 2 }

        public PouringType Type = PouringType.Stream;
    }
}
