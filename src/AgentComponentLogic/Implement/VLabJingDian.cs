/*
 * Exposes the charge behaviour of a lab object by holding one BaseChargeComponent, obtained from
 * CVLabJingDian in CreateChargeComponent, and forwarding each call to it. Per-trigger calls take
 * an int index, and Get_CTC_InstanceID maps an index to the instance ID used by Combine_CTC and
 * the ignore lists. Before a component exists, each call falls back: ID-returning methods give -1,
 * quantities give 0f, boolean results give false, and the rest do nothing. The class derives from
 * SRBaseBindEntity rather than CommonAbilityBase.
 */
using ASETool;
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
	[Autofac.Register(Singleton = false)]
	public class VLabJingDian : SRBaseBindEntity, IVLabJingDian, ISRBindEntity
	{
		/// <summary>
		/// Null until CreateChargeComponent succeeds. A later CreateChargeComponent replaces it,
		/// with null if the new wrapper returns none, which puts every call back on its fallback.
		/// </summary>
		private BaseChargeComponent chargeComponent = null;

		public int AddChargeTriggerComponent(string attachTransPath)
		{
			if(chargeComponent == null)
			{
				// -1 signals that CreateChargeComponent has not produced a component.
				return -1;
			}

			return chargeComponent.AddChargeTriggerComponent(attachTransPath);
		}

		/// <summary>
		/// Uses the same guard as the one-argument overload. chargeTypeEnum is passed on as a raw
		/// int, with no range check here.
		/// </summary>
		public int AddChargeTriggerComponent(string attachTransPath, bool addRigidbody, bool chargeTransfer, int chargeTypeEnum)
		{
			if(chargeComponent == null)
			{
				return -1;
			}

			return chargeComponent.AddChargeTriggerComponent(attachTransPath, addRigidbody, chargeTransfer, chargeTypeEnum);
		}

		public void AddIgnoreInductCTCInstanceID(int instanceId)
		{
			chargeComponent?.AddIgnoreInductCTCInstanceID(instanceId);
		}

		public void AddIgnoreInductObjType(int objType)
		{
			chargeComponent?.AddIgnoreInductObjType(objType);
		}

		public void ClearCharge()
		{
			if(chargeComponent != null)
			{
				chargeComponent.ClearCharge();
			}
		}


		public void Combine_CTC(int beCombinedCTCInstanceID)
		{
			chargeComponent?.Combine_CTC(beCombinedCTCInstanceID);
		}

		/// <summary>
		/// Reports success only when the wrapper built from GO with the two enum values yields a
		/// component. This return is the only sign of failure, since later calls fall back
		/// silently.
		/// </summary>
		public bool CreateChargeComponent(int objMaterialEnum, int labObjTypeEnum)
		{
			CVLabJingDian work = new CVLabJingDian(GO, objMaterialEnum, labObjTypeEnum);
			chargeComponent = work.GetChargeComponent();

			return chargeComponent != null;
		}

		public bool Enable_CTC_AddRigidbody(int index, bool enable)
		{
			if(chargeComponent != null)
			{
				return chargeComponent.Enable_CTC_AddRigidbody(index, enable);
			}

			return false;
		}

		public bool Enable_CTC_BeInductByOthers(int index, bool enable)
		{
			if (chargeComponent != null)
			{
				return chargeComponent.Enable_CTC_BeInductByOthers(index, enable);
			}

			return false;
		}

		public bool Enable_CTC_ChargeTransfer(int index, bool enable)
		{
			if (chargeComponent == null)
			{
				return false;
			}

			return chargeComponent.Enable_CTC_ChargeTransfer(index, enable);
		}

		public bool Enable_CTC_Grounded(int index, bool enable)
		{
			if (chargeComponent == null)
			{
				return false;
			}

			return chargeComponent.Enable_CTC_Grounded(index, enable);
		}

		public bool Enable_CTC_Independence(int index, bool enable)
		{
			if (chargeComponent == null)
			{
				return false;
			}

			return chargeComponent.Enable_CTC_Independence(index, enable);
		}

		public bool Enable_CTC_InductForOthers(int index, bool enable)
		{
			if (chargeComponent == null)
			{
				return false;
			}

			return chargeComponent.Enable_CTC_InductForOthers(index, enable);
		}

		public bool Enable_CTC_Rub(int index, bool enable)
		{
			if (chargeComponent == null)
			{
				return false;
			}

			return chargeComponent.Enable_CTC_Rub(index, enable);
		}

		/// <summary>
		/// With no component this returns 0f, the same value as an object that holds no charge.
		/// </summary>
		public float GetChargeQuantity()
		{
			if(chargeComponent == null)
			{
				return 0f;
			}

			return chargeComponent.GetChargeQuantity();
		}

		public float Get_CTC_ChargeQuantity(int index)
		{
			if (chargeComponent == null)
			{
				return 0f;
			}

			return chargeComponent.Get_CTC_ChargeQuantity(index);
		}

		/// <summary>
		/// Converts a trigger index into the instance ID expected by Combine_CTC, RemoveCombine_CTC
		/// and the ignore-induction methods. Returns -1 when no component exists.
		/// </summary>
		public int Get_CTC_InstanceID(int ctcIndex)
		{
			if(chargeComponent == null)
			{
				return -1;
			}

			return chargeComponent.Get_CTC_InstanceID(ctcIndex);
		}

		public bool HasCharge()
		{
			if (chargeComponent == null)
			{
				return false;
			}

			return chargeComponent.HasCharge();
		}

		/// <summary>
		/// Drag begin and end are forwarded as notifications; with no component they are dropped.
		/// </summary>
		public void OnLabObjBeginDrag()
		{
			if (chargeComponent != null)
			{
				chargeComponent.OnLabObjBeginDrag();
			}
		}

		public void OnLabObjEndDrag()
		{
			if (chargeComponent != null)
			{
				chargeComponent.OnLabObjEndDrag();
			}
		}

		/// <summary>
		/// Null callbacks are skipped here, whereas the Unregister methods pass whatever they
		/// receive to the component.
		/// </summary>
		public void RegisterChargeQuantityCallback(EventHandler<ChargeQuantityEventArgs> callback)
		{
			if (chargeComponent != null && null != callback)
			{
				chargeComponent.RegisterChargeQuantityCallback(callback);
			}
		}

		public void RegisterInductChargeQuantityCallback(EventHandler<InductChargeQuantityEventArgs> callback)
		{
			if (chargeComponent != null && null != callback)
			{
				chargeComponent.RegisterInductChargeQuantityCallback(callback);
			}
		}

		public void RemoveAllIgnoreInductionCTCInstanceIDs()
		{
			chargeComponent?.RemoveAllIgnoreInductCTCInstanceIDs();
		}

		public void RemoveAllIgnoreInductObjTypes()
		{
			chargeComponent?.RemoveAllIgnoreInductObjTypes();
		}

		public bool RemoveChargeTriggerComponent(int index)
		{
			if(chargeComponent != null)
			{
				return chargeComponent.RemoveChargeTriggerComponent(index);
			}

			return false;
		}

		public void RemoveCombine_CTC(int beCombinedCTCInstanceID)
		{
			chargeComponent?.RemoveCombine_CTC(beCombinedCTCInstanceID);
		}

		public void RemoveIgnoreInductCTCInstanceID(int instanceeId)
		{
			chargeComponent?.RemoveIgnoreInductCTCInstanceID(instanceeId);
		}

		public void RemoveIgnoreInductObjType(int objType)
		{
			chargeComponent?.RemoveIgnoreInductObjType(objType);
		}

		/// <summary>
		/// Returns the requested value echoed back, not a value read from the component, and
		/// returns it even when no component exists. Use Get_CTC_ChargeQuantity to read what was
		/// actually stored.
		/// </summary>
		public float Set_CTC_ChargeQuantity(int index, float chargeQuantity)
		{
			if (chargeComponent != null)
			{
				chargeComponent.Set_CTC_ChargeQuantity(index, chargeQuantity);
			}

			return chargeQuantity;
		}

		public void Set_CTC_ChargeType(int index, int chargeTypeEnum)
		{
			if (chargeComponent != null)
			{
				chargeComponent.Set_CTC_ChargeType(index, chargeTypeEnum);
			}
		}

		/// <summary>
		/// Like Set_CTC_ChargeQuantity, this echoes the requested maximum back whether or not a
		/// component received it.
		/// </summary>
		public float Set_CTC_MaxChargeQuantity(int index, float maxChargeQuantity)
		{
			if (chargeComponent != null)
			{
				chargeComponent.Set_CTC_MaxChargeQuantity(index, maxChargeQuantity);
			}

			return maxChargeQuantity;
		}

		public void Set_CTC_OnceRubProduceChargeQuantity(int index, float chargeQuantity)
		{
			if (chargeComponent != null)
			{
				chargeComponent.Set_CTC_OnceRubProduceChargeQuantity(index, chargeQuantity);
			}
		}

		public void Set_CTC_RubMatchLabObjType(int index, int labObjTypeEnum)
		{
			if (chargeComponent != null)
			{
				chargeComponent.Set_CTC_RubMatchLabObjType(index, labObjTypeEnum);
			}
		}

		public void Set_CTC_Side(int index, int sideEnum)
		{
			if (chargeComponent != null)
			{
				chargeComponent.Set_CTC_Side(index, sideEnum);
			}
		}

		public void UnregisterChargeQuantityCallback(EventHandler<ChargeQuantityEventArgs> callback)
		{
			if (chargeComponent != null)
			{
				chargeComponent.UnregisterChargeQuantityCallback(callback);
			}
		}

		public void UnregisterInductChargeQuantityCallback(EventHandler<InductChargeQuantityEventArgs> callback)
		{
			if (chargeComponent != null)
			{
				chargeComponent.UnregisterInductChargeQuantityCallback(callback);
			}
		}
	}
}
