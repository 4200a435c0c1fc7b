/*
 * Lets scripts register a mesh bounding-box tracker with an IMeshAABB action and query its bottom
 * Y through an int id. Each Create overload wraps the Lua callBack in a C# Action, hands it to
 * action.Init and returns Init's Int32 result.
 */
using AgentAttributeInCSharp;
using System;
using UnityEngine;
using IxroTix;
using ASETool;
using NLua;
using AgentSystem;

namespace AgentSystemExtension
{
	internal class AgentComponent_VLabMeshAABB : AgentComponentBase
	{
		private IMeshAABB action
		{
			get
			{
				if(_action == null)
				{
					_action = this.GetAction<IMeshAABB>();
				}
				return _action;
			}
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool Bind(ulong entityID)
		{
			return action.Bind(entityID);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public Int32 Create(string path, float deltaTime, LuaFunction callBack)
		{
			// The closure captures callBack and path. When the action invokes it, the Lua function
			// receives Owner.insTable and path; a null callBack makes it a no-op instead of an
			// error.
			Action call = () =>
			{
				if (callBack == null) return;
				callBack.Call(Owner.insTable, path);
			};
			return action.Init(path, deltaTime, call);
		}

		/// <summary>
		/// targetPath goes only to Init; the callback still receives path, not targetPath.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public Int32 Create(string path, string targetPath, float deltaTime, LuaFunction callBack)
		{
			Action call = () =>
			{
				if (callBack == null) return;
				callBack.Call(Owner.insTable, path);
			};
			return action.Init(path, targetPath, deltaTime, call);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public float GetBottomY(int id)
		{
			return action.GetBottomY(id);
		}

		private IMeshAABB _action = null;
	}
}
