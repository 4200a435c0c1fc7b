/*
 * Checks that GetAction on a Lua-created component returns a new action on each call, bound to the
 * GameObject of that component's own agent.
 */
using AgentSystem;
using ASETool;
using IxroTix;
using Xunit;

namespace VLabAbility.Tests
{
    public class GlueTests
    {
        [Fact]
        public void GetAction_gives_a_new_action_bound_to_the_components_own_agent()
        {
            using var lab = new Lab();
            lab.Run(@"
                a = CreateAgent('A')
                b = CreateAgent('B')
                ca = a:AddComponent('AgentComponent_VLabPointerRotation')
                cb = b:AddComponent('AgentComponent_VLabPointerRotation')");
            var ca = (AgentComponentBase)lab.Get("ca");
            var first = ca.GetAction<IPointerRotationAction>();
            var second = ca.GetAction<IPointerRotationAction>();
            Assert.NotSame(first, second);
            Assert.Same(ca.Owner.agentObj, ((SRBaseBindEntity)first).GO);
            // The second agent's component guards against actions being bound to the wrong owner,
            // and Bind(999) must report failure.
            var cb = (AgentComponentBase)lab.Get("cb");
            Assert.Same(cb.Owner.agentObj, ((SRBaseBindEntity)cb.GetAction<IPointerRotationAction>()).GO);
            Assert.False(first.Bind(999));
        }
    }
}
