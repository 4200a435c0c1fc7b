/*
 * Exposes light-ray operations to scripts by forwarding each public method's arguments to an
 * IVLabLitAction, which the action property looks up once and caches. Every method except Bind
 * first runs each argument through CheckType and stops at the first that fails, returning -1,
 * false or nothing. It then calls the action inside a try/catch that logs the exception message
 * and returns the same failure value. Bind has neither checks nor a catch, so its errors reach the
 * caller directly.
 */
using AgentAttributeInCSharp;
using System;
using UnityEngine;
using IxroTix;
using ASETool;
using LitJson;
using NLua;
using AgentSystem;

namespace AgentSystemExtension
{
	internal class AgentComponent_VLabLitComp : AgentComponentBase
	{
		/// <summary>
		/// Fetched through GetAction on first use and kept in _action; if GetAction returns null,
		/// the lookup runs again on the next access.
		/// </summary>
		private IVLabLitAction action
		{
			get
			{
				if(_action == null)
				{
					_action = this.GetAction<IVLabLitAction>();
				}
				return _action;
			}
		}

		/// <summary>
		/// Calls the action with no argument check and no try/catch, so an exception here is not
		/// logged by this component.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool Bind(ulong entityID)
		{
			return action.Bind(entityID);
		}

		/// <summary>
		/// Returns the action's int result, or -1 when a check fails or the action throws.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public int CreateLit(ulong _entityID, string _path,int _type)
		{
			if (!CheckType(_entityID, 1))
			{
				return -1;
			}
			if (!CheckType(_path, 2))
			{
				return -1;
			}
			if (!CheckType(_type, 3))
			{
				return -1;
			}
			// Only the exception message is logged, without a stack trace, and control then falls
			// through to the -1 below.
			try {
				return action.CreateLit(_entityID, _path, _type);
			}
			catch(System.Exception ex) {
				Debug.LogError($"Error: {ex.Message}");
			}
			return -1;

		}

		/// <summary>
		/// Defaults are a start width of 0.025 and a step of 0.01; an empty _detectLayer is passed
		/// on as given, and log indices run 1 to 5 in parameter order.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool SingleColorLitInit(int _id,int _colorType, float _initialWidth = 0.025f, float _deltaWidth = 0.01f, string _detectLayer = "", bool _internalUpdate = true)
		{
			if (!CheckType(_id, 1))
			{
				return false;
			}
			if (!CheckType(_colorType, 2))
			{
				return false;
			}
			if (!CheckType(_initialWidth, 3))
			{
				return false;
			}
			if (!CheckType(_deltaWidth, 4))
			{
				return false;
			}
			if (!CheckType(_detectLayer, 5))
			{
				return false;
			}
			try
			{
				return action.SingleColorLitInit(_id, _colorType, _initialWidth, _deltaWidth, _detectLayer, _internalUpdate);
			}
			catch (System.Exception ex)
			{
				Debug.LogError($"Error: {ex.Message}");
			}
			return false;
		}

		/// <summary>
		/// The three Color parameters default to default(Color), whose components are all zero, so
		/// a caller that omits them passes transparent black. All ten arguments are checked in
		/// order and are numbered 1 to 10 in any log message.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool LaserLitInit(int _id,Color _laser = default(Color), Color _normal = default(Color), Color _angle = default(Color), float _incidentR = 0.15f, float _reflectR = 0.1f, float _refractR = 0.15f, string _detectLayer = "", bool _internalUpdate = true, float _normalLineLengthParam = 1)
		{
			if (!CheckType(_id, 1))
			{
				return false;
			}
			if (!CheckType(_laser, 2))
			{
				return false;
			}
			if (!CheckType(_normal, 3))
			{
				return false;
			}
			if (!CheckType(_angle, 4))
			{
				return false;
			}
			if (!CheckType(_incidentR, 5))
			{
				return false;
			}
			if (!CheckType(_reflectR, 6))
			{
				return false;
			}
			if (!CheckType(_refractR, 7))
			{
				return false;
			}
			if (!CheckType(_detectLayer, 8))
			{
				return false;
			}
			if (!CheckType(_internalUpdate, 9))
			{
				return false;
			}
			if (!CheckType(_normalLineLengthParam, 10))
			{
				return false;
			}
			try
			{
				return action.LaserLitInit(_id, _laser, _normal, _angle, _incidentR, _reflectR, _refractR, _detectLayer, _internalUpdate, _normalLineLengthParam);
			}
			catch (System.Exception ex)
			{
				Debug.LogError($"Error: {ex.Message}");
			}
			return false;
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool WhiteLitInit(int _id, float _initialWidth = 0.025f, float _deltaWidth = 0.01f, string _detectLayer = "", bool _internalUpdate = true)
		{
			if (!CheckType(_id, 1))
			{
				return false;
			}
			if (!CheckType(_initialWidth, 2))
			{
				return false;
			}
			if (!CheckType(_deltaWidth, 3))
			{
				return false;
			}
			if (!CheckType(_detectLayer, 4))
			{
				return false;
			}
			if (!CheckType(_internalUpdate, 5))
			{
				return false;
			}
			try
			{
				return action.WhiteLitInit(_id, _initialWidth, _deltaWidth, _detectLayer, _internalUpdate);
			}
			catch (System.Exception ex)
			{
				Debug.LogError($"Error: {ex.Message}");
			}
			return false;
		}
		/// <summary>
		/// Returns false and logs an error carrying _index, the 1-based argument position given by
		/// the caller, when _value is null. For value-type arguments such as int, float, bool,
		/// Color and Vector3, the comparison with null is false, so only string arguments can fail
		/// here. For example, CreateLit with a null _path logs index 2 and returns -1 without
		/// reaching the action.
		/// </summary>
		private bool CheckType<T>(T _value, int _index)
		{
			if (_value == null)
			{
				Debug.LogError("第" + _index + "个参数不符合规范！");
				return false;
			}
			return true;
		}

		/// <summary>
		/// sPos and _direcion go to the action unchanged; this component does not normalize the
		/// direction.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool SetLitRay(int _id, Vector3 sPos, Vector3 _direcion)
		{
			if (!CheckType(_id, 1))
			{
				return false;
			}
			if (!CheckType(sPos, 2))
			{
				return false;
			}
			if (!CheckType(_direcion, 3))
			{
				return false;
			}
			try
			{
				return action.SetLitRay(_id, sPos, _direcion);
			}
			catch (System.Exception ex)
			{
				Debug.LogError($"Error: {ex.Message}");
			}
			return false;
		}

		/// <summary>
		/// The default widths fall in order: 0.025, 0.02, 0.015.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool SetLineWidth(int _id, float _w1 = 0.025f, float _w2 = 0.02f, float _w3 = 0.015f)
		{
			if (!CheckType(_id, 1))
			{
				return false;
			}
			if (!CheckType(_w1, 2))
			{
				return false;
			}
			if (!CheckType(_w2, 3))
			{
				return false;
			}
			if (!CheckType(_w3, 4))
			{
				return false;
			}
			try
			{
				return action.SetLineWidth(_id, _w1, _w2, _w3);
			}
			catch (System.Exception ex)
			{
				Debug.LogError($"Error: {ex.Message}");
			}
			return false;
		}

		/// <summary>
		/// This and the methods after it return void, so a failed check or a caught exception shows
		/// only in the log.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetOnOff(int _id, bool _b)
		{
			if (!CheckType(_id, 1))
			{
				return;
			}
			if (!CheckType(_b, 2))
			{
				return;
			}
			try
			{
				this.action.SetOnOff(_id, _b);
			}
			catch (System.Exception ex)
			{
				Debug.LogError($"Error: {ex.Message}");
			}

		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void Pause(int _id, bool _t)
		{
			if (!CheckType(_id, 1))
			{
				return;
			}
			if (!CheckType(_t, 2))
			{
				return;
			}
			try
			{
				this.action.Pause(_id, _t);
			}
			catch (System.Exception ex)
			{
				Debug.LogError($"Error: {ex.Message}");
			}

		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void LitDetectMethod(int _id)
		{
			if (!CheckType(_id, 1))
			{
				return;
			}
			try
			{
				this.action.LitDetectMethod(_id);
			}
			catch (System.Exception ex)
			{
				Debug.LogError($"Error: {ex.Message}");
			}

		}

		/// <summary>
		/// _df reaches the action without a range check, so zero or negative values are passed as
		/// given.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetDetectFrequency(int _id, int _df)
		{
			if (!CheckType(_id, 1))
			{
				return;
			}
			if (!CheckType(_df, 2))
			{
				return;
			}
			try
			{
				this.action.SetDetectFrequency(_id, _df);
			}
			catch (System.Exception ex)
			{
				Debug.LogError($"Error: {ex.Message}");
			}

		}

		/// <summary>
		/// Backing cache for the action property; read it through that property so the lazy lookup
		/// runs.
		/// </summary>
		private IVLabLitAction _action = null;
	}


}
