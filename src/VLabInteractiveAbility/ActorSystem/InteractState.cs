/*
 * Names one state; Actor tracks active states by this name.
 */
namespace VLabInteractiveAbility.ActorSystem
{
    /// <summary>交互状态（配置里按属性条件定义）</summary>
    public class InteractState
    {
        public string name;
    }
}
