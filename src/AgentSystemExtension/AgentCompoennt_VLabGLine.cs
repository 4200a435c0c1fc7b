/*
 * Forwards Lua-callable line-effect calls to an IGLineAction that the component base looks up on
 * first use. A caller binds an entity, calls CreateGLine to get an int id, and passes that id to
 * every setter. Each wrapper except Bind runs its arguments through CheckType, then calls the
 * action inside a try block. Exceptions are logged with Debug.LogError and not rethrown. So a
 * failed call gives CreateGLine's caller -1, and a setter's caller simply gets no effect.
 */
using AgentAttributeInCSharp;
using IxroTix;
using System;
using UnityEngine;
using ASETool;
namespace AgentSystemExtension
{
    class AgentComponent_VLabGLine : AgentSystem.AgentComponentBase
    {
        /// <summary>
        /// Holds the cached action. It stays null until the action property first gets a non-null
        /// result from GetAction.
        /// </summary>
        private IGLineAction _action = null;
        private IGLineAction action
        {
            get
            {
                // If GetAction returns null, nothing is cached and the next access asks again. Any
                // call made through the null reference then throws.
                if (_action == null)
                {
                    _action = this.GetAction<IGLineAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public bool Bind(ulong entityID)
        {
            // Bind has no try block or argument check, so any exception from the action, including
            // a null action, reaches the caller.
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA, FuncNetPro = FUNCNETPRO.NONE)]
        public int CreateGLine(ulong _entityID, string _path)
        {
            try
            {
                // A ulong is a value type and never compares equal to null, so this check always
                // passes. Only the string check on the next line can reject input.
                if (!CheckType(_entityID, 1)) return -1;
                if (!CheckType(_path, 2)) return -1;
                // The returned int is the id that every setter below expects as _id.
                return action.CreateGLine(_entityID, _path);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
            // Reached only after an exception is caught. It returns the same -1 as a failed check,
            // so the caller cannot tell the two cases apart.
            return -1;
        }

        /// <summary>
        /// 设置环的亮度
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetBrightness(int _id, float _f)
        {
            try
            {
                // An int and a float are both value types, so neither check can fail here. The try
                // block is what actually guards this call.
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_f, 2)) return;
                action.SetBrightness(_id, _f);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置环的颜色
        /// </summary>
        /// <param name="_id">识别码</param>
        /// <param name="_c">需要设置的颜色</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetColor(int _id, Color _c)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_c, 2)) return;
                // The Color struct is passed to the action by value, unchanged.
                action.SetColor(_id, _c);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置是否开启Line的边线
        /// </summary>
        /// <param name="_id">识别码</param>
        /// <param name="_t">开或关的值</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetDebugBorder(int _id, bool _t)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_t, 2)) return;
                // Passes the flag straight through; true and false both reach the action.
                action.SetDebugBorder(_id, _t);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置环的边界
        /// </summary>
        /// <param name="_id">识别码</param>
        /// <param name="_v">三维长度</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetEnhance(int _id, Vector3 _v)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_v, 2)) return;
                // The Vector3 is forwarded as given, with no range or sign check here.
                action.SetEnhance(_id, _v);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置环起始点的位置偏移
        /// </summary>
        /// <param name="_id">识别码</param>
        /// <param name="_v">三位偏移量</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetOffset(int _id, Vector3 _v)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_v, 2)) return;
                // Like SetEnhance, this takes a Vector3 and forwards it unchanged.
                action.SetOffset(_id, _v);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置是否打开环的特效
        /// </summary>
        /// <param name="_id">识别码</param>
        /// <param name="_t">开或关的值</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetOnOff(int _id, bool _t)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_t, 2)) return;
                action.SetOnOff(_id, _t);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置示波器对象的component id
        /// </summary>
        /// <param name="_id">object GL Line Id</param>
        /// <param name="compId">示波器的component id</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetOscilloscopeComponent(int _id,string compId)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                // compId is the only argument among the setters that can fail CheckType. A null
                // string logs position 2 and returns before the action is called.
                if (!CheckType(compId, 2)) return;
                action.SetOscilloscopeComponent(_id, compId);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置环的显示参数
        /// </summary>
        /// <param name="_id">识别码</param>
        /// <param name="_v">二维的坐标值</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetScreenParam(int _id, Vector2 _v)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_v, 2)) return;
                // The Vector2 goes to the action untouched; this class adds no meaning to its
                // components.
                action.SetScreenParam(_id, _v);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置环在水平方向上的边界
        /// </summary>
        /// <param name="_id">识别码</param>
        /// <param name="_v">二维的坐标值</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetXBorder(int _id, Vector2 _v)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_v, 2)) return;
                // SetXBorder, SetYBorder and SetZBorder share one shape. Each passes its Vector2
                // to the action method of the same name, so the method called decides the axis.
                action.SetXBorder(_id, _v);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置环在垂直方向上的边界
        /// </summary>
        /// <param name="_id">识别码</param>
        /// <param name="_v">二维的坐标值</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetYBorder(int _id, Vector2 _v)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_v, 2)) return;
                // The Vector2 is forwarded as is; no ordering between its two components is
                // enforced here.
                action.SetYBorder(_id, _v);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置环在纵深方向上的边界
        /// </summary>
        /// <param name="_id">识别码</param>
        /// <param name="_v">二维的坐标值</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetZBorder(int _id, Vector2 _v)
        {
            try
            {
                if (!CheckType(_id, 1)) return;
                if (!CheckType(_v, 2)) return;
                // The Vector2 is forwarded unchanged, the same as for the X and Y borders.
                action.SetZBorder(_id, _v);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }
        /// <summary>
        /// Passes any non-null value. For a value-type argument the null test is always false, so
        /// only null references such as a null string fail. A failure logs the 1-based position _i
        /// at normal log level, not as an error. For example, CreateGLine(5, null) logs position 2
        /// and returns -1.
        /// </summary>
        private bool CheckType<T>(T _v, int _i)
        {
            if (_v != null)
                return true;
            Debug.Log("第" + _i + "个参数不符合规范！");
            return false;
        }
    }

}
