/*
 * Resolves an ability from the shared container and binds it to the entity whose id is the
 * component owner's ownerID, returning it whatever Bind reports.
 */
using AgentSystem;

namespace ASETool
{
    public static class AgentComponnetBaseExtension
    {
        /// <summary>
        /// 从容器取得能力实例，并绑定到组件自己的实体
        /// </summary>
        public static T GetAction<T>(this AgentComponentBase component) where T : ISRBindEntity
        {
            T action = Autofac.ResolutionExtensions.Resolve<T>(Autofac.DependencyInjection.Container);
            action.Bind((ulong)component.Owner.ownerID);
            return action;
        }
    }
}
