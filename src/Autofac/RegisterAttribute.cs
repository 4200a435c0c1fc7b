/*
 * Marks a class for registration; Singleton picks one shared instance over a new one per resolve.
 */
using System;

namespace Autofac
{
    /// <summary>
    /// 标记一个能力类，由 DependencyInjection.Container 按其实现的接口注册
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public bool Singleton { get; set; }
    }
}
