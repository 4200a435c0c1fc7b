/*
 * Builds one container on first access by scanning this assembly for classes marked [Register] and
 * registering each under the interfaces it implements. Later reads return that same container.
 */
using System.Reflection;

namespace Autofac
{
    public static class DependencyInjection
    {
        private static IContainer _container;

        /// <summary>
        /// 扫描本程序集中带 [Register] 的类，按其接口注册（Singleton 为单例，否则每次新建）
        /// </summary>
        public static IContainer Container
        {
            get
            {
                if (_container == null)
                {
                    var builder = new ContainerBuilder();
                    foreach (var type in typeof(DependencyInjection).Assembly.GetTypes())
                    {
                        var attr = type.GetCustomAttribute<RegisterAttribute>();
                        // Abstract classes are skipped even when marked, since they cannot be
                        // constructed.
                        if (attr == null || type.IsAbstract)
                            continue;
                        var reg = builder.RegisterType(type).As(type.GetInterfaces());
                        // Singleton classes share one instance for the container's life; all
                        // others get a new instance on each resolve.
                        if (attr.Singleton)
                            reg.SingleInstance();
                        else
                            reg.InstancePerDependency();
                    }
                    _container = builder.Build();
                }
                return _container;
            }
        }
    }
}
