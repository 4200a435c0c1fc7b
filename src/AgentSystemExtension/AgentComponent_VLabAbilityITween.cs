/*
 * Lets Lua scripts drive tween animations, covering move, rotate, scale, value and shake, plus
 * stop, pause and resume, each keyed by a path string. All of these go through an
 * IxroTix.IAbilityITweenAction that is fetched lazily and cached. Each tween method takes a Lua
 * table of options and splits it into two ArrayLists, one from the table's keys and one from its
 * values, which the action receives as parallel lists. While splitting, GetArray turns any
 * LuaFunction into a parameterless Action, and GetArrayToFloat turns it into an Action<float>.
 * Both wrappers call back into Lua with Owner.insTable as the first argument. ValueTo alone uses
 * the float variant.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using NLua;
using System.Collections;
namespace AgentSystemExtension
{
    internal class AgentComponent_VLabAbilityITween: AgentComponentBase
    {
        /// <summary>
        /// Cached action, filled by the action property on first read.
        /// </summary>
        IxroTix.IAbilityITweenAction _action = null;
        IxroTix.IAbilityITweenAction action
        {
            get
            {
                // Retried on each access for as long as GetAction yields null.
                if (_action == null)
                {
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IAbilityITweenAction>(this);
                }
                return _action;
            }
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void MoveAdd(string path, LuaTable table)
        {
            // Keys and values are converted by separate calls, so the pairing of names to values
            // relies on table.Keys and table.Values enumerating in the same order. The table must
            // be non-null, because Keys is read from it directly.
            action.MoveAdd(path, GetArray(table.Keys), GetArray(table.Values));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void MoveBy(string path, LuaTable table)
        {
            action.MoveBy(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void MoveFrom(string path, LuaTable table)
        {
            action.MoveFrom(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void MoveTo(string path, LuaTable table)
        {
            action.MoveTo(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void MoveUpdate(string path, LuaTable table)
        {
            action.MoveUpdate(path, GetArray(table.Keys), GetArray(table.Values));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void RotateAdd(string path, LuaTable table)
        {
            action.RotateAdd(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void RotateBy(string path, LuaTable table)
        {
            action.RotateBy(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void RotateFrom(string path, LuaTable table)
        {
            action.RotateFrom(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void RotateTo(string path, LuaTable table)
        {
            action.RotateTo(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void RotateUpdate(string path, LuaTable table)
        {
            action.RotateUpdate(path, GetArray(table.Keys), GetArray(table.Values));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void ScaleAdd(string path, LuaTable table)
        {
            action.ScaleAdd(path, GetArray(table.Keys), GetArray(table.Values));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void ScaleBy(string path, LuaTable table)
        {
            action.ScaleBy(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void ScaleFrom(string path, LuaTable table)
        {
            action.ScaleFrom(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void ScaleTo(string path, LuaTable table)
        {
            action.ScaleTo(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void ScaleUpdate(string path, LuaTable table)
        {
            action.ScaleUpdate(path, GetArray(table.Keys), GetArray(table.Values));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void ValueTo(string path, LuaTable table)
        {
            // Uses the float variant, so any function value in the table becomes a callback taking
            // one float.
            action.ValueTo(path, GetArrayToFloat(table.Keys), GetArrayToFloat(table.Values));
        }

        /// <summary>
        /// Stop, Pause and Resume forward the path alone, with no options table.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Stop(string path)
        {
            action.Stop(path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Pause(string path)
        {
            action.Pause(path);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Resume(string path)
        {
            action.Resume(path);
        }

        /// <summary>
        /// The shake variants use the same plain GetArray conversion as the move, rotate and scale
        /// methods.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void ShakePosition(string path, LuaTable table)
        {
            action.ShakePosition(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void ShakeRotation(string path, LuaTable table)
        {
            action.ShakeRotation(path, GetArray(table.Keys), GetArray(table.Values));
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void ShakeScale(string path, LuaTable table)
        {
            action.ShakeScale(path, GetArray(table.Keys), GetArray(table.Values));
        }
        /// <summary>
        /// Copies a collection into an ArrayList, replacing each LuaFunction with an Action that
        /// calls it. For example, a table holding time = 2 and a function under oncomplete yields 2
        /// and a wrapping Action among the values, while the keys list keeps both names as they
        /// are.
        /// </summary>
        public ArrayList GetArray(ICollection col)
        {
            var arr = new ArrayList();
            foreach (var item in col)
            {
                // The exact-type check means only objects whose runtime type is LuaFunction itself
                // are wrapped; everything else, including numbers and strings, is added unchanged.
                if (item.GetType().Equals(typeof(LuaFunction)))
                {
                    // The lambda captures this iteration's item. It reads Owner.insTable when it
                    // is invoked, not when it is built, so the instance table current at callback
                    // time is the one passed.
                    System.Action action = () =>
                    {
                        (item as LuaFunction)?.Call(Owner.insTable);
                    };
                    arr.Add(action);
                }
                else
                {
                    arr.Add(item);
                }
            }
            return arr;
        }
        /// <summary>
        /// Same as GetArray, but wraps functions as Action&lt;float&gt; and forwards the float to
        /// Lua as the second argument, after Owner.insTable.
        /// </summary>
        public ArrayList GetArrayToFloat(ICollection col)
        {
            var arr = new ArrayList();
            foreach (var item in col)
            {
                if (item.GetType().Equals(typeof(LuaFunction)))
                {
                    System.Action<float> action = (float f) =>
                    {
                        (item as LuaFunction)?.Call(Owner.insTable, f);
                    };
                    arr.Add(action);
                }
                else
                {
                    arr.Add(item);
                }
            }
            return arr;
        }
    }
}
