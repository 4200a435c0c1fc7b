using ASETool;
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary>
    /// 1. 摩擦起电（与塑料物体摩擦）, 同时验电器指针会产生偏转
    /// 2. 验电器能够接受静电感应带电
    /// 3. 负电粒子能够消失或者转移电子
    /// </summary>
    public interface IVLabJingDian:ISRBindEntity
    {
        //--------------------------------CTC相关接口

        /// <summary>
        /// 为静电物体（非粒子）创建静电组件
        /// </summary>
        /// <param name="objMaterialEnum">实验物体材料类型</param>
        /// <param name="labObjTypeEnum">实验物体类型</param>
        /// <returns></returns>
        bool CreateChargeComponent(int objMaterialEnum, int labObjTypeEnum);

        /// <summary>
        /// 添加静电机制组件 ChargeTriggerComponent: CTC
        /// </summary>
        /// <param name="attachTransPath">attach的静电组件节点的路径</param>
        /// <returns></returns>
        int AddChargeTriggerComponent(string attachTransPath);

        /// <summary>
        /// 添加静电机制组件 ChargeTriggerComponent: CTC
        /// </summary>
        /// <param name="attachTransPath">attach的静电组件节点的路径</param>
        /// <param name="addRigidbody">是否自动增加刚体</param>
        /// <param name="chargeTransfer">是否支持静电转移</param>
        /// <param name="chargeTypeEnum">静电类型枚举：负电，正电</param>
        /// <returns></returns>
        int AddChargeTriggerComponent(string attachTransPath, bool addRigidbody, bool chargeTransfer, int chargeTypeEnum);

        /// <summary>
        /// 删除CTC组件
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        bool RemoveChargeTriggerComponent(int index);
        
        
        //true： 系统自动添加rigidbody组件, 并且修改Isconstraint（false， orient 0.35， constraint 1.0）
        //false: 系统不会自动添加rigidbody组件，需要手动添加
        bool Enable_CTC_AddRigidbody(int index, bool enable);
        
        bool Enable_CTC_Independence(int index, bool enable);
        
        bool Enable_CTC_Grounded(int index, bool enable);
        
        //true：静电可以进行感应,传导
        //false: 静电无法进行感应，传导
        bool Enable_CTC_InductForOthers(int index, bool enable);
        
        //true：静电可以被感应
        //false：静电无法被感应
        bool Enable_CTC_BeInductByOthers(int index, bool enable);
        
        //true：可以进行静电转移，通过接触的方式
        //false：不可进行静电转移的操作
        bool Enable_CTC_ChargeTransfer(int index, bool enable);
        
        //静电的最大电荷量
        //@return: 0 or maxChargeQuantity
        float Set_CTC_MaxChargeQuantity(int index, float maxChargeQuantity);
        
        //SideEnum: Front, Back
        void Set_CTC_Side(int index, int sideEnum);
        
        //ChargeTypeEnum: Negative, unknown, ChargeTypeEnum
        void Set_CTC_ChargeType(int index, int chargeTypeEnum);

        //同类物体摩擦不起电
        //不同类物体摩擦起电
        //true: 可以摩擦起电
        //false：无法摩擦起电
        bool Enable_CTC_Rub(int index, bool enable);
        
        //设置相匹配的摩擦起电的实验物体类型
        //1. 实验物体类型取自电子表格
        // @param labObjTypeEnum：LabObjTypeEnum
        void Set_CTC_RubMatchLabObjType(int index, int labObjTypeEnum);

        //静电在一次摩擦起电过程中产生的电荷量
        //  @param chargeQuantity： 0 == chargeQuantity || maxChargeQuantity >= currentChargeQuantity &&
        //  currentRubProduceChargeQuantity + newCurrentChargeQuantity <= maxChargeQuantity
        void Set_CTC_OnceRubProduceChargeQuantity(int index, float chargeQuantity);

        //@return: 非负 || -1
        float Set_CTC_ChargeQuantity(int index, float chargeQuantity);

        //@return: 非负 || -1
        float Get_CTC_ChargeQuantity(int index);

        //@return: 非负 || -1
        float GetChargeQuantity();

        //是否带电
        bool HasCharge();

        /// <summary>
        /// 删除所有电荷
        /// </summary>
        void ClearCharge();   
        
        //处理静电的通知机制，  如：物体获得了10库的正电荷额外新增了1库的正电荷
        //静电组件增加获得了静电量
        void RegisterInductChargeQuantityCallback(EventHandler<InductChargeQuantityEventArgs> callback);

        //处理静电的通知机制，如： 物体现有10库的电荷下减少了3库额外的正电荷
        //静电组件减少获得的静电量
        void UnregisterInductChargeQuantityCallback(EventHandler<InductChargeQuantityEventArgs> callback);

        //静电组件需要显示的电荷量
        void RegisterChargeQuantityCallback(EventHandler<ChargeQuantityEventArgs> callback);

        //静电组件取消显示的电荷量
        void UnregisterChargeQuantityCallback(EventHandler<ChargeQuantityEventArgs> callback);

        //拾起静电物体
        void OnLabObjBeginDrag();       
        //放下静电物体
        void OnLabObjEndDrag();

        
        //--------------------------------

        //增加不被对方静电感应的实验物体类型
        void AddIgnoreInductObjType(int objType);
        
        //删除不被对方静电感应的实验物体类型
        void RemoveIgnoreInductObjType(int objType);
        
        //删除所有客户端设置过的不被静电感应的实验物体
        void RemoveAllIgnoreInductObjTypes();

        //获得静电物体的实例ID
        int Get_CTC_InstanceID(int ctcIndex);
        
        //不会对instanceId所属的静电体产生静电感应
        void AddIgnoreInductCTCInstanceID(int instanceId);
        
        //解除不会对当前id所属的静电体产生静电感应
        void RemoveIgnoreInductCTCInstanceID(int instanceeId);
        
        //解除之前设置不被对方静电感应的实验物体
        void RemoveAllIgnoreInductionCTCInstanceIDs();
        
        //将当前静电物体的电荷转移到目标静电物体
        //@beCombinedCTCInstanceID: 静电物体的实例ID
        void Combine_CTC(int beCombinedCTCInstanceID);
        
        //解除与目标静电物体的合并
        //@beCombinedCTCInstanceID:  静电物体的实例ID
        void RemoveCombine_CTC(int beCombinedCTCInstanceID);
    }
}
