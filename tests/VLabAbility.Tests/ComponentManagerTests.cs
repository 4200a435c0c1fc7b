/*
 * Checks that ComponentManagerAction adds a component to a GameObject from a full type name and
 * returns its instance ID as a string. It hands the component back by that ID only when the asked
 * type matches. Unknown type names give an empty string, and unknown IDs give null.
 */
using IxroTix;
using UnityEngine;
using VLabGeneralAbility;
using Xunit;

namespace VLabAbility.Tests
{
    public class ComponentManagerTests
    {
        [Fact]
        public void CreateComponent_by_type_name_is_got_back_by_its_id()
        {
            using var lab = new Lab();
            var go = new GameObject("Cup");
            IComponentManagerAction manager = new ComponentManagerAction();
            string id = manager.CreateComponent("VLabGeneralAbility.BreakDownAbility", go);
            var made = go.GetComponent<BreakDownAbility>();
            Assert.NotNull(made);
            Assert.Equal(made.GetInstanceID().ToString(), id);
            Assert.Same(made, manager.GetComponent<BreakDownAbility>(id));
            Assert.Null(manager.GetComponent<Transform>(id));
            Assert.Equal(string.Empty, manager.CreateComponent("VLabGeneralAbility.NoSuchAbility", go));
            Assert.Null(manager.GetComponent<BreakDownAbility>("0"));
        }
    }
}
