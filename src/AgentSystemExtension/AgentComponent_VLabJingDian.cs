/*
 * Wraps an IVLabJingDian static-electricity action so Lua scripts can build and drive charged
 * objects on an agent. A script binds an entity, creates the charge component, then adds charge
 * trigger components (CTCs) and configures each one through the index that
 * AddChargeTriggerComponent returned. Most methods forward their arguments unchanged and return
 * the action's result, and enum-like options cross from Lua as plain ints. Event registration
 * differs: each Lua function is wrapped in an EventHandler that calls back with the owner's
 * instance table first. That delegate is returned so the script can later hand it to the matching
 * Unregister method.
 */
using AgentSystem;
using ASETool;
using IxroTix;
using Autofac;
using Community.CsharpSqlite;
using Community.CsharpSqlite.SQLiteClient;
using Gas;
using NLua;
using System;
using UnityEngine;
using VLabGeneralAbility;
using VLabInteractiveAbility;

namespace AgentSystemExtension
{
    /// <summary>
    /// 静电组件
    /// </summary>
    public class AgentComponent_VLabJingDian : AgentComponentBase
    {
        /// <summary>
        /// Cached action. It is filled on the first read of the property below and looked up again
        /// while it is null.
        /// </summary>
        IVLabJingDian _action = null;
        IVLabJingDian action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IVLabJingDian>();
                }
                return _action;
            }
        }

        /// <summary>
        /// 绑定action
        /// </summary>
        /// <param name="entityID"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Bind(ulong entityID)
        {
            // The bool result is the action's, unchanged.
            return action.Bind(entityID);
        }

        /// <summary>
        /// 创建电荷组件
        /// </summary>
        /// <param name="objMaterialEnum"></param>
        /// <param name="labObjTypeEnum"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool CreateChargeComponent(int objMaterialEnum, int labObjTypeEnum)
        {
            // Both parameters are enum values sent from Lua as ints and forwarded without
            // conversion or range checks.
            return action.CreateChargeComponent(objMaterialEnum, labObjTypeEnum);
        }

        /// <summary>
        /// 添加CTC，返回其索引
        /// </summary>
        /// <param name="attachTransPath"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public int AddChargeTriggerComponent(string attachTransPath)
        {
            // This short form takes only a path, so the other CTC settings come from the action's
            // own one-argument overload.
            return action.AddChargeTriggerComponent(attachTransPath);
        }

        /// <summary>
        /// 添加CTC，返回其索引
        /// </summary>
        /// <param name="attachTransPath"></param>
        /// <param name="addRigidbody"></param>
        /// <param name="chargeTransfer"></param>
        /// <param name="chargeTypeEnum"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public int AddChargeTriggerComponent(string attachTransPath, bool addRigidbody, bool chargeTransfer, int chargeTypeEnum)
        {
            // This full form sets the rigidbody, the charge-transfer flag and the charge type at
            // creation, with chargeTypeEnum forwarded as an int. With two public overloads, the
            // number of arguments a caller passes selects which one runs.
            return action.AddChargeTriggerComponent(attachTransPath, addRigidbody, chargeTransfer, chargeTypeEnum);
        }

        /// <summary>
        /// 移除指定索引的CTC
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool RemoveChargeTriggerComponent(int index)
        {
            // The index is a value an Add call returned. The bool result comes from the action.
            return action.RemoveChargeTriggerComponent(index);
        }

        /// <summary>
        /// 清除电荷
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void ClearCharge()
        {
            // There is no index argument, so this acts on the whole component rather than on one
            // CTC.
            action.ClearCharge();
        }

        /// <summary>
        /// 获取电荷量
        /// </summary>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public float GetChargeQuantity()
        {
            // Returns one float for the component, whereas per-CTC amounts come from
            // Get_CTC_ChargeQuantity(index).
            return action.GetChargeQuantity();
        }

        /// <summary>
        /// 是否带电荷
        /// </summary>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool HasCharge()
        {
            // This is a component-level check, as with GetChargeQuantity.
            return action.HasCharge();
        }

        /// <summary>
        /// 实验对象开始拖拽
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void OnLabObjBeginDrag()
        {
            // Drag begin and end are separate calls with no arguments. This class keeps no drag
            // state of its own.
            action.OnLabObjBeginDrag();
        }

        /// <summary>
        /// 实验对象结束拖拽
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void OnLabObjEndDrag()
        {
            // Pairs with OnLabObjBeginDrag.
            action.OnLabObjEndDrag();
        }


        // CTC变量get/set函数

        /// <summary>
        /// 设置CTC是否添加刚体
        /// </summary>
        /// <param name="index"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Enable_CTC_AddRigidbody(int index, bool enable)
        {
            // The per-CTC setters from here on take the index returned by
            // AddChargeTriggerComponent as their first argument and pass back the action's result.
            return action.Enable_CTC_AddRigidbody(index, enable);
        }

        /// <summary>
        /// 设置CTC能否被其他静电应用组件感应
        /// </summary>
        /// <param name="index"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Enable_CTC_BeInductByOthers(int index, bool enable)
        {
            // The index and flag are forwarded unchanged.
            return action.Enable_CTC_BeInductByOthers(index, enable);
        }

        /// <summary>
        /// 电荷潜在转移，一般应用于电荷不可自由移动的行为，且与HasCharge(反向： HasSelfCharge)是对立的。
        /// 静电计导体构建时，可以用此函数添加对电荷的影响，以及如何影响电荷的定义。
        /// </summary>
        /// <param name="index">CTC的索引号，可为正数，负数，但不可为0，第一次添加时返回的正数索引，则之后的操作该索引都需为正数索引，负数同理。</param>
        /// <param name="enable">设置电荷对象能否潜在转移</param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Enable_CTC_ChargeTransfer(int index, bool enable)
        {
            // The flag is forwarded for one CTC, and the result is the action's bool.
            return action.Enable_CTC_ChargeTransfer(index, enable);
        }

        /// <summary>
        /// 封装静电应用对象组件电荷潜在转移的实际操作。
        /// </summary>
        /// <param name="index">CTC的索引号，可为正数，负数，但不可为0，第一次添加时返回的正数索引，则之后的操作该索引都需为正数索引，负数同理。</param>
        /// <param name="enable">设置电荷对象能否使其他静电应用组件转移电荷</param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Enable_CTC_InductForOthers(int index, bool enable)
        {
            // As with the other Enable_CTC calls, no check is made here on the sign or value of
            // the index.
            return action.Enable_CTC_InductForOthers(index, enable);
        }

        /// <summary>
        /// 封装静电应用对象组件电荷潜在传导的实际操作。
        /// </summary>
        /// <param name="index">CTC的索引号，可为正数，负数，但不可为0，第一次添加时返回的正数索引，则之后的操作该索引都需为正数索引，负数同理。</param>
        /// <param name="enable">设置电荷对象能否自主传导电荷</param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Enable_CTC_Independence(int index, bool enable)
        {
            // The flag is forwarded unchanged for the given index.
            return action.Enable_CTC_Independence(index, enable);
        }
        /// <summary>
        /// 设置静电电荷潜在转移，且因潜在转移而获得的电荷接地后消失的行为。
        /// </summary>
        /// <param name="index"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Enable_CTC_Grounded(int index, bool enable)
        {
            // The grounding and transfer flags are separate switches on the same index, and this
            // wrapper sets each one independently.
            return action.Enable_CTC_Grounded(index, enable);
        }

        /// <summary>
        ///  设置静电电荷的摩擦行为
        /// </summary>
        /// <param name="index"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Enable_CTC_Rub(int index, bool enable)
        {
            // Enables rubbing for one CTC. The charge one rub produces and the matching object
            // type are set separately, by Set_CTC_OnceRubProduceChargeQuantity and
            // Set_CTC_RubMatchLabObjType.
            return action.Enable_CTC_Rub(index, enable);
        }

        /// <summary>
        ///  获取指定cttc的电荷量
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public float Get_CTC_ChargeQuantity(int index)
        {
            // Reads one CTC's charge, whereas GetChargeQuantity reads the whole component.
            return action.Get_CTC_ChargeQuantity(index);
        }

        /// <summary>
        /// 设置指定CTC的电荷量
        /// </summary>
        /// <param name="index"></param>
        /// <param name="chargeQuantity"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public float Set_CTC_ChargeQuantity(int index, float chargeQuantity)
        {
            // Returns a float from the action rather than a bool, and it reaches Lua as is.
            return action.Set_CTC_ChargeQuantity(index, chargeQuantity);
        }

        /// <summary>
        /// 设置CTC的电荷量最大值
        /// </summary>
        /// <param name="index"></param>
        /// <param name="maxChargeQuantity"></param>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public float Set_CTC_MaxChargeQuantity(int index, float maxChargeQuantity)
        {
            // Returns a float, as Set_CTC_ChargeQuantity does.
            return action.Set_CTC_MaxChargeQuantity(index, maxChargeQuantity);
        }

        /// <summary>
        /// 设置指定CTC的电荷正负类型
        /// </summary>
        /// <param name="index"></param>
        /// <param name="chargeTypeEnum"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void Set_CTC_ChargeType(int index, int chargeTypeEnum)
        {
            // chargeTypeEnum is an int forwarded without conversion, and no value is returned.
            action.Set_CTC_ChargeType(index, chargeTypeEnum);
        }

        /// <summary>
        /// 重设摩擦生电产生的电荷量强度
        /// </summary>
        /// <param name="index"></param>
        /// <param name="chargeQuantity"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void Set_CTC_OnceRubProduceChargeQuantity(int index, float chargeQuantity)
        {
            // The per-rub amount is a float forwarded without a range check.
            action.Set_CTC_OnceRubProduceChargeQuantity(index, chargeQuantity);
        }

        /// <summary>
        /// 重设可以摩擦的对象
        /// </summary>
        /// <param name="index"></param>
        /// <param name="labObjTypeEnum"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void Set_CTC_RubMatchLabObjType(int index, int labObjTypeEnum)
        {
            // The object type is an int code forwarded without conversion.
            action.Set_CTC_RubMatchLabObjType(index, labObjTypeEnum);
        }

        /// <summary>
        /// 设置指定CTC的触发边界位置正负类型
        /// </summary>
        /// <param name="index"></param>
        /// <param name="sideEnum"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void Set_CTC_Side(int index, int sideEnum)
        {
            // sideEnum is an int forwarded as given.
            action.Set_CTC_Side(index, sideEnum);
        }

        /// <summary>
        /// 添加电荷量回调
        /// </summary>
        /// <param name="callback">添加回调函数</param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public EventHandler<ChargeQuantityEventArgs> RegisterChargeQuantityCallback(LuaFunction callback)
        {
            // The lambda captures the Lua function, so a nil callback is still registered. It then
            // logs an error each time the event fires, not at registration.
            EventHandler<ChargeQuantityEventArgs> del = (sender, args) =>
            {
                if (callback != null)
                {
                    // The Lua function receives the owner's instance table, then the event's
                    // chargeQuantities value.
                    callback.Call(new object[] { Owner.insTable, args.chargeQuantities });

                }
                else
                {
                    Debug.LogError("RegisterChargeQuantityCallback error! callback is null!");
                }
            };
            // del is typed as an EventHandler, not a LuaFunction, so overload resolution picks the
            // private overload below. This is not a recursive call.
            this.RegisterChargeQuantityCallback(del);
            // A second call with the same Lua function builds a separate delegate. Keep this
            // returned one and pass it to UnregisterChargeQuantityCallback.
            return del;

        }

        /// <summary>
        ///  注册电荷量改变事件回调
        /// </summary>
        /// <param name="callback"></param>
        private void RegisterChargeQuantityCallback(EventHandler<ChargeQuantityEventArgs> callback)
        {
            // This overload is private, so scripts reach registration only through the public
            // LuaFunction overload above.
            action.RegisterChargeQuantityCallback(callback);
        }

        /// <summary>
        /// 注册CTC感应事件回调
        /// </summary>
        /// <param name="callback"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public EventHandler<InductChargeQuantityEventArgs> RegisterInductChargeQuantityCallback(LuaFunction callback)
        {
            // Follows the same wrapping pattern as RegisterChargeQuantityCallback, including the
            // nil handling at fire time.
            EventHandler<InductChargeQuantityEventArgs> del = (sender, args) =>
            {
                if (callback != null)
                {
                    // Every induction event writes a log line with the instance id. That id is
                    // logged but not passed to Lua.
                    Debug.LogFormat("[AgentComponent_VLabJingDian instanceId = {0}]", args.instanceId);
                    // Lua receives the instance table, then the CTC index, the induced charge and
                    // the near point, in that order.
                    callback.Call(new object[] { Owner.insTable, args.index, args.inductionChargeQuantity, args.nearPoint });
                }
                else
                {
                    Debug.LogError("RegisterInductChargeQuantityCallback error! callback is null!");
                }
            };

            // Resolves to the private delegate overload, as in RegisterChargeQuantityCallback.
            this.RegisterInductChargeQuantityCallback(del);
            // The returned delegate is the handle to pass to
            // UnregisterInductChargeQuantityCallback.
            return del;
        }

        /// <summary>
        /// 注册CTC感应事件回调
        /// </summary>
        /// <param name="callback"></param>
        private void RegisterInductChargeQuantityCallback(EventHandler<InductChargeQuantityEventArgs> callback)
        {
            action.RegisterInductChargeQuantityCallback(callback);
        }

        /// <summary>
        /// 卸下电荷量回调
        /// </summary>
        /// <param name="callback"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void UnregisterChargeQuantityCallback(EventHandler<ChargeQuantityEventArgs> callback)
        {
            // Takes the EventHandler that RegisterChargeQuantityCallback returned, not the
            // original Lua function.
            action.UnregisterChargeQuantityCallback(callback);
        }

        /// <summary>
        /// 卸下CTC感应事件回调
        /// </summary>
        /// <param name="callback"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void UnregisterInductChargeQuantityCallback(EventHandler<InductChargeQuantityEventArgs> callback)
        {
            // Takes the EventHandler returned by RegisterInductChargeQuantityCallback.
            action.UnregisterInductChargeQuantityCallback(callback);
        }

        /// <summary>
        /// 添加 感应时 应被忽略的静电组件对象 类型
        /// </summary>
        /// <param name="objType"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void AddIgnoreInductObjType(int objType)
        {
            // Object types are int codes. This type list and the instance-ID list below are
            // separate filters, each with its own add, remove and remove-all calls.
            action.AddIgnoreInductObjType(objType);
        }
        /// <summary>
        /// 移除 感应时 应被忽略的静电组件对象 类型
        /// </summary>
        /// <param name="objType"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void RemoveIgnoreInductObjType(int objType)
        {
            // The type code is forwarded unchanged.
            action.RemoveIgnoreInductObjType(objType);
        }
        /// <summary>
        /// 移除所有 感应时 应被忽略的静电组件对象 类型
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void RemoveAllIgnoreInductObjTypes()
        {
            // Clears through the action's type-list method. The instance-ID list has its own
            // RemoveAllIgnoreInductCTCInstanceIDs.
            action.RemoveAllIgnoreInductObjTypes();
        }

        /// <summary>
        /// 父物体本身一部分实例ID
        /// </summary>
        /// <returns></returns>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public int Get_CTC_InstanceID(int ctcIndex)
        {
            // Maps a CTC index to an int instance ID. The ignore-list methods below take instance
            // IDs, not indexes.
            return action.Get_CTC_InstanceID(ctcIndex);
        }

        /// <summary>
        /// 添加感应输出时忽略的实例ID
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void AddIgnoreInductCTCInstanceID(int instanceId)
        {
            // The ID is forwarded unchanged.
            action.AddIgnoreInductCTCInstanceID(instanceId);
        }

        /// <summary>
        /// 移除对应的实例ID，不忽略对该实例ID的作用。
        /// </summary>
        /// <param name="instanceeId"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void RemoveIgnoreInductCTCInstanceID(int instanceeId)
        {
            // The ID is forwarded unchanged to the action's removal method.
            action.RemoveIgnoreInductCTCInstanceID(instanceeId);
        }

        /// <summary>
        /// 移除需要忽略的所有实例ID
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void RemoveAllIgnoreInductCTCInstanceIDs()
        {
            // The action method spells out Induction in full, unlike this wrapper's name. Search
            // for that spelling when tracing the implementation.
            action.RemoveAllIgnoreInductionCTCInstanceIDs();
        }

        /// <summary>
        /// 合并两个CTC。第一次使用返回的是CTC对象 索引 ，再次使用是CTC的实例ID 。
        /// </summary>
        /// <param name="beCombinedCTCInstanceID"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void Combine_CTC(int beCombinedCTCInstanceID)
        {
            // The argument is named as an instance ID rather than a CTC index. It is forwarded
            // unchanged, and nothing is returned.
            action.Combine_CTC(beCombinedCTCInstanceID);
        }

        /// <summary>
        /// 分离两个CTC。第一次使用返回的是CTC对象 索引 ，再次使用是CTC的实例ID 。
        /// </summary>
        /// <param name="beCombinedCTCInstanceID"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void RemoveCombine_CTC(int beCombinedCTCInstanceID)
        {
            // No result is returned, so Lua cannot tell from this call whether a combination
            // existed.
            action.RemoveCombine_CTC(beCombinedCTCInstanceID);
        }




    }//end class


}
