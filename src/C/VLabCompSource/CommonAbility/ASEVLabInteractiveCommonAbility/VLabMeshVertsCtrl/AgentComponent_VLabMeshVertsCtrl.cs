/*
 * Lets scripts read and replace mesh vertices through an IMeshVertsCtrlAction that is fetched
 * lazily and cached in _action. Init returns the action's Int32 result, and the vertex calls take
 * an int meshID.
 */
using AgentAttributeInCSharp;
using System;
using System.Collections.Generic;
using UnityEngine;
using IxroTix;
using ASETool;
using NLua;
using AgentSystem;

namespace AgentSystemExtension
{
	internal class AgentComponent_VLabMeshVertsCtrl : AgentComponentBase
	{
		private IMeshVertsCtrlAction action
		{
			get
			{
				if(_action == null)
				{
					_action = this.GetAction<IMeshVertsCtrlAction>();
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
		public Int32 Init(string path)
		{
			return action.Init(path);
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public Vector3[] GetMeshVertices(int meshID)
		{
			return action.GetMeshVertices(meshID);
		}

		/// <summary>
		/// Copies the table's values into a Vector3 array, in the order LuaTable.Values yields
		/// them, before calling the action. A null table logs a message and returns without
		/// touching the mesh. Each value must already be a Vector3; any other entry makes the cast
		/// throw, nothing here catches it, and the action is not called.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public void SetMeshVertices(int meshID, LuaTable JointPositions)
		{
			if (JointPositions == null)
			{
				Debug.Log("Input Point data error");
				return;
			}
			var valueCollection = JointPositions.Values;
			var valueList = new List<Vector3>();
			foreach (var v in valueCollection)
			{
				valueList.Add((Vector3)v);
			}
			action.SetMeshVertices(meshID, valueList.ToArray());
		}

		private IMeshVertsCtrlAction _action = null;
	}
}
