/*
 * Exposes material, texture, colour and renderer operations as script-callable agent functions and
 * forwards each one to an IMatCtrlAction that is fetched lazily from the component. Most methods
 * first pass their arguments through CheckType and return early (or return false) when one is
 * null. They then call the matching action method with the same arguments, including the optional
 * entity ID and path. Two calls catch exceptions and log them instead of letting them escape to
 * the caller.
 */
using AgentAttributeInCSharp;
using System;
using UnityEngine;
using IxroTix;
using ASETool;
using AgentSystem;

namespace AgentSystemExtension
{
	internal class AgentComponent_VLabMatCtrl : AgentComponentBase
	{
		/// <summary>
		/// Fetches the action on first use and caches it in _action. If GetAction returns null, the
		/// lookup repeats on every access and the call that follows throws NullReferenceException.
		/// </summary>
		private IMatCtrlAction action
		{
			get
			{
				if(_action == null)
				{
					_action = this.GetAction<IMatCtrlAction>();
				}
				return _action;
			}
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool Bind(ulong entityID)
		{
			return true;
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void ChangeMat1(string _matPath, ulong _entityID = 0, string _path = null)
		{
			// Only a null string fails here. The default entity ID of 0 and the null path are
			// passed on unchanged for the action to interpret.
			if(!CheckType(_matPath))
			{
				return;
			}
			this.action.ChangeMat(_matPath, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void ChangeMat2(Int32 _index, string _matPath, ulong _entityID = 0, string _path = null)
		{
			// CheckType on an Int32 always passes, because a boxed value type never equals null,
			// so only the material path check can stop this call.
			if(!CheckType(_index))
			{
				return;
			}
			if(!CheckType(_matPath))
			{
				return;
			}
			this.action.ChangeMat(_index, _matPath, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void ChangeTexture1(string _texPath, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_texPath))
			{
				return;
			}
			this.action.ChangeTexture(_texPath, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void ChangeTexture2(Int32 _index, string _texPath, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_index))
			{
				return;
			}
			if(!CheckType(_texPath))
			{
				return;
			}
			this.action.ChangeTexture(_index, _texPath, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void ChangeTexture3(Int32 _index, string _propertyName, string _texPath, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_index))
			{
				return;
			}
			// Each check returns at the first failure, so at most one error is logged per call.
			if(!CheckType(_texPath))
			{
				return;
			}
			if(!CheckType(_propertyName))
			{
				return;
			}
			// Exceptions from the action are caught and only their message is logged, so the
			// script caller sees a normal return. Most other methods here let exceptions
			// propagate.
			try
			{
				this.action.ChangeTexture(_index, _propertyName, _texPath, _entityID, _path);
			}
			catch(Exception ex)
			{
				Debug.Log(ex.Message);
			}
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetEmptyTexture(Int32 _index, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_index))
			{
				return;
			}
			try
			{
				this.action.SetEmptyMainTexture(_index,_entityID,_path);
			}
			catch(Exception ex)
			{
				Debug.Log(ex.Message);
			}
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool Init(string _name)
		{
			// There is no argument check, so a null name goes straight to the action and its
			// result is returned as is.
			return this.action.Init(_name);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetColor(Int32 _index, string _propertyName, Color _color, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_index))
			{
				return;
			}
			if(!CheckType(_color))
			{
				return;
			}
			if(!CheckType(_propertyName))
			{
				return;
			}
			this.action.SetColor(_index, _propertyName, _color, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetFloat(Int32 _index, string _propertyName, float _value, ulong _entityID = 0, string _path = null)
		{
			// Forwards with no checks, so a null property name reaches the action.
			this.action.SetFloat(_index, _propertyName, _value, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetMainColor(int _index, Color _color, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_index))
			{
				return;
			}
			if(!CheckType(_color))
			{
				return;
			}
			action.SetMainColor(_index, _color, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetMainTextureOffset(int _index, Vector2 _mapOffset, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_index))
			{
				return;
			}
			if(!CheckType(_mapOffset))
			{
				return;
			}
			this.action.SetMainTextureOffset(_index, _mapOffset, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool SetRender(ulong _entityID, string _path)
		{
			// Returns false only when _path is null, because the ulong check always passes.
			// Otherwise the action's result is returned.
			if(!CheckType(_entityID))
			{
				return false;
			}
			if(!CheckType(_path))
			{
				return false;
			}
			return this.action.SetRender(_entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetTextureOffset(int _index, string propertyName, Vector2 _mapOffset, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_index))
			{
				return;
			}
			if(!CheckType(propertyName))
			{
				return;
			}
			if(!CheckType(_mapOffset))
			{
				return;
			}
			action.SetTextureOffset(_index, propertyName, _mapOffset, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetTextureScale(int _index, string propertyName, Vector2 _mapScale, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_index))
			{
				return;
			}
			if(!CheckType(propertyName))
			{
				return;
			}
			if(!CheckType(_mapScale))
			{
				return;
			}
			action.SetTextureScale(_index, propertyName, _mapScale, _entityID, _path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void ChangeFloat1(int _index, string propertyName, float _a, ulong _entityID = 0, string _path = null)
		{
			if(!CheckType(_index))
			{
				return;
			}
			if(!CheckType(propertyName))
			{
				return;
			}
			// This check always passes for a float, including NaN, so any range rules are left to
			// the action.
			if(!CheckType(_a))
			{
				return;
			}
			action.ChangeFloat(_index, propertyName, _a, _entityID, _path);
		}

		/// <summary>
		/// Null check shared by the public methods: on null it logs an error and returns false. For
		/// a value-type T such as int, float, Color or Vector2 the comparison is always false, so
		/// only string and other reference arguments can fail.
		/// </summary>
		private bool CheckType<T>(T _param)
		{
			if(_param == null)
			{
				Debug.LogError("参数类型错误");
				return false;
			}
			return true;
		}

		private IMatCtrlAction _action = null;
	}
}
