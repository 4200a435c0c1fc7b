using System;
using AgentSystem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VLabAbility.Tests
{
    /// <summary>A lab script host for one test: a fresh scene, the plug-in loaded, Lua at hand.</summary>
    public sealed class Lab : IDisposable
    {
        /// <summary>
        /// Loads the plug-in assembly once, before any test script names its components.
        /// </summary>
        static Lab() => System.Reflection.Assembly.Load("VLabAbility");

        /// <summary>
        /// Tests never run in parallel, because every Lab resets a static container.
        /// </summary>
        public LabScript Script { get; } = new LabScript();

        // 每个 Lab 如同程序重新运行：新的容器，单例（如运行状态）从头开始
        public Lab() => typeof(Autofac.DependencyInjection).GetField("_container", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);

        public void Run(string lua) => Script.Run(lua);
        /// <summary>
        /// The text is prefixed with "return", so it must be a single expression; only the first
        /// result is used.
        /// </summary>
        public double Num(string expr) => Convert.ToDouble(Script.Run("return " + expr)[0]);
        public object Get(string expr) => Script.Run("return " + expr)[0];

        public void Dispose() => Script.Dispose();
    }
}
