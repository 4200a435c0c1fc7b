/*
 * Exposes a solid particle to Lua through the action member inherited from
 * AgentComponent_VLabBase<ISolidParticle>. Most methods pass their arguments straight through:
 * binding, init, container transfer, bullet setup and pickup. The three Register*Notify methods
 * turn a Lua function plus a Lua table into an Action<float>. On each notification, the new value
 * is written into the table under a fixed key, and then the function is called with the owner's
 * insTable. TransToContainerCallback works differently: it passes a string ID as the second Lua
 * argument.
 */
using ASETool;
using IxroTix;
using ASEVLabMessageUnity;
using AgentAttributeInCSharp;
using AgentSystem;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabSolidParticle : AgentComponent_VLabBase<ISolidParticle>
    {
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool BindContainer(string guid)
        {
            return action.BindContainer(guid);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool BindTransContainer(string containerGuid, string transToContainerGuid)
        {
            // The Lua-facing name BindTransContainer forwards to BindTransToContainer. The
            // arguments keep their order: containerGuid first, transToContainerGuid second.
            return action.BindTransToContainer(containerGuid, transToContainerGuid);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool Init(int drugID, float amount)
        {
            // This is the two-argument overload. It calls the same action method as the
            // three-argument overload, with string.Empty as artComponentID.
            return action.Init(drugID, amount, string.Empty);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool Init(int drugID, float amount, string artComponentID)
        {
            return action.Init(drugID,amount,artComponentID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public string GetArtComponentID()
        {
            return action.GetArtComponentID();
        }

        //质量监听变化
        private static string MassScale = "MassScale";
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool RegisterMassScaleNotify(NLua.LuaFunction callback, NLua.LuaTable luaTable, float step)
        {
            // Both the table and the function are required. If either is null, an error is logged,
            // false is returned and nothing is registered with the action.
            if (luaTable == null || callback == null)
            {
                ColoredLogger.LogError(Color.red, "RegisterMassNotify: LuaTable or callback is null");
                return false;
            }

            // The value reaches Lua through the table, not as an argument. For example, if the
            // action reports 2.5, the lambda sets luaTable[MassScale] to 2.5 and then calls the
            // function with only insTable.
            Action<float> luaCallback = (data) =>
            {
                luaTable[MassScale] = data;
                callback.Call(Owner.insTable);
            };

            // The step is passed through unchanged, and the action's result is returned. The
            // lambda holds the table and the function, so both stay referenced for as long as the
            // action keeps the delegate.
            return action.RegisterMassAction(luaCallback,step);
        }

        //温度监听变化
        private static string Temperature = "Temperature";
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool RegisterTemperatureNotify(NLua.LuaFunction callback, NLua.LuaTable luaTable,float step)
        {
            // This is the same null guard as the mass registration. If it fails, the action is not
            // called and false is returned.
            if (luaTable == null || callback == null)
            {
                ColoredLogger.LogError(Color.red, "RegisterTemperatureotify: LuaTable or callback is null");
                return false;
            }

            // This follows the mass pattern, keyed by the Temperature string. The Lua side must
            // read that exact field name from its table.
            Action<float> luaCallback = (data) =>
            {
                luaTable[Temperature] = data;
                callback.Call(Owner.insTable);
            };

            return action.RegisterTemperatureAction(luaCallback,step);
        }


        //电势变化
        private static string ElectricPotential = "ElectricPotential";
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool RegisterElectricPotentialNotify(NLua.LuaFunction callback, NLua.LuaTable luaTable, float step)
        {
            if (luaTable == null || callback == null)
            {
                ColoredLogger.LogError(Color.red, "RegisterTemperatureotify: LuaTable or callback is null");
                return false;
            }

            // This follows the same pattern, keyed by ElectricPotential. Each notifier writes its
            // own key, so one table can be shared across all three registrations without
            // overwriting the others' values.
            Action<float> luaCallback = (data) =>
            {
                luaTable[ElectricPotential] = data;
                callback.Call(Owner.insTable);
            };

            return action.RegisterElectricPotentialAction(luaCallback, step);
        }


        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool TransToContainer(string guid)
        {
            // The result comes from the action. The guid is not checked here.
            return action.TransToContainer(guid);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void Destroy()
        {
            // Only the action is called. This component keeps its cached reference and adds no
            // cleanup of its own.
            action.Destroy();
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool InitBullet(string path, string _guid)
        {
            // The path and _guid are passed in that order. The result comes straight from the
            // action.
            return action.InitBullet( path , _guid);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool SetBulletActive(bool input)
        {
            return action.SetBulletActive( input );
        }


        /// <summary>
        /// 拾取物品
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void PickUpSoild()
        {
            // This takes no arguments and returns nothing, so the Lua caller gets no success value
            // from it.
            action.PickUpSoild();
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void TransToContainerCallback(NLua.LuaFunction _action)
        {
            // A null function logs an error and returns before the action is touched.
            if (_action == null)
            {
                Debug.LogError(string.Format("TransToContainerCallback ERROR : LuaFunction回调函数为空"));
                return;
            }

            // Unlike the notify methods, this passes the value as a call argument. For example, if
            // the action reports ID "abc", the Lua function runs as f(insTable, "abc"), with Owner
            // read at call time.
            Action<string> calBack = (string ID) =>
            {
                if (_action == null)
                    return;
                _action.Call(Owner.insTable, ID);
            };
            action.TransToContainerCallback(calBack);
        }
    }
}
