/*
 * Exposes math functions by forwarding each float call to an IMath action that is fetched lazily
 * and cached in _action. Only Bind carries the AgentAttriInFunction attribute; the math methods
 * have none. No method checks input or catches exceptions, so values outside a function's domain,
 * such as Acos(2) or Sqrt(-1), return whatever the action returns.
 */
using AgentAttributeInCSharp;
using UnityEngine;
using IxroTix;
using ASETool;
using LitJson;
using NLua;
using AgentSystem;

namespace AgentSystemExtension
{
	internal class AgentComponent_VLabMath : AgentComponentBase
	{
		private IMath action
		{
			get
			{
				if(_action == null)
				{
					_action = this.GetAction<IMath>();
				}
				return _action;
			}
		}

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
		public bool Bind(ulong entityID)
		{
			return action.Bind(entityID);
		}

		public float Acos(float f)
		{
			return action.Acos(f);
		}

		public float Asin(float f)
		{
			return action.Asin(f);
		}

		public float Atan(float f)
		{
			return action.Atan(f);
		}

		public float Cos(float f)
		{
			return action.Cos(f);
		}

		public float Log(float f)
		{
			return action.Log(f);
		}

		public float Log(float f, float p)
		{
			return action.Log(f, p);
		}

		public float Log10(float f)
		{
			return action.Log10(f);
		}

		public float Pow(float f, float p)
		{
			return action.Pow(f, p);
		}

		public float Sin(float f)
		{
			return action.Sin(f);
		}

		public float Sqrt(float f)
		{
			return action.Sqrt(f);
		}

		public float Tan(float f)
		{
			return action.Tan(f);
		}

		private IMath _action = null;
	}
}
