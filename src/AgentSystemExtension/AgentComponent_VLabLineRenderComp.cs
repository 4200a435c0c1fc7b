/*
 * Draws and edits lines by forwarding calls to a lazily cached ILineRenderCompAction, and every
 * method after Bind picks a line by a string path. Bind is the only method that makes two calls:
 * it stores the entity ID on the action through SetEntityID, then returns the result of the
 * action's Bind. SetPositions is the only method that reshapes its input, converting a Lua table
 * into a trimmed Vector3 array; the rest pass their arguments straight through.
 */
using System;
using AgentSystem;
using ASETool;
using AgentAttributeInCSharp;
using IxroTix;
using NLua;
namespace AgentSystemExtension
{

    /// <summary>
    /// line画线的类
    /// </summary>
    class AgentComponent_VLabLineRenderComp : AgentComponentBase
    {

        private ILineRenderCompAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ILineRenderCompAction>();

                }
                return _action;
            }
        }
        private ILineRenderCompAction _action = null;

        /// <summary>
        /// 绑定，一定要有，一定要有，一定要有
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public bool Bind(UInt64 _id)
        {
            // SetEntityID is called before Bind with the same ID, so the action receives the ID
            // even if Bind returns false.
            action.SetEntityID(_id);
            return action.Bind(_id);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void InitLine(string path, float startWidth, float endWidth, bool isWorld)
        {
            action.InitLine(path, startWidth, endWidth, isWorld);
        }
        /// <summary>
        /// 设置结束和开始颜色
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetColors(string _path, UnityEngine.Color _start, UnityEngine.Color _end)
        {
            action.SetColors(_path, _start, _end);
        }
        /// <summary>
        /// 设置位置
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetPosition(string _path, int _index, UnityEngine.Vector3 _pos)
        {
            action.SetPosition(_path, _index, _pos);
        }

        /// <summary>
        /// 设置多个位置
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetPositions(string _path, LuaTable table)
        {
            // Sized to the count of all table values, which is the most points possible;
            // non-Vector3 entries leave unused slots at the end.
            UnityEngine.Vector3[] _array = new UnityEngine.Vector3[table.Values.Count];
            int i = 0;
            foreach (var item in table.Values)
            {
                if (item is UnityEngine.Vector3 && item != null)
                {
                    _array[i] = (UnityEngine.Vector3)item;
                    i++;
                }
            }
            // Trims the unused slots: with five table values of which three are Vector3, the array
            // shrinks from five to three, and with none it becomes empty.
            System.Array.Resize(ref _array, i);
            action.SetPositions(_path, _array);
        }
        /// <summary>
        /// 设置位置个数
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetPositionCount(string _path, int count)
        {
            // The count goes to the action unchanged; no check is made against points set earlier.
            action.SetPositionCount(_path, count);
        }
        /// <summary>
        /// 设置线条类型，和其他属性
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetProperties(string _path, bool _useWorld, bool _loop, int _alignment, int _mode, int _cornerVerts = 0, int _endCapVerts = 0, int _sortOrder = 0)
        {
            // The last three arguments default to 0 when a C# caller leaves them out; alignment
            // and mode travel as ints.
            action.SetProperties(_path, _useWorld, _loop, _alignment, _mode, _cornerVerts, _endCapVerts, _sortOrder);
        }

        /// <summary>
        /// 设置线宽
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetWidth(string _path, float _start, float _end)
        {
            action.SetWidth(_path, _start, _end);
        }
    }
}
