/*
 * Lets Lua scripts control a label through an IVLabChemistryLabel action, which the component
 * looks up once and caches. The methods fall into groups: setup (Bind, Initialize); content
 * setters (SetContent, the single-field setters and SetRadius); paired Show and Hide calls for the
 * Chinese name, the expression and the concentration; and Bend and UnBend. Every method passes its
 * arguments unchanged and keeps no state of its own.
 */
using IxroTix;
using ASEVLabMessageUnity;
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;

namespace AgentSystemExtension
{
	internal class AgentComponent_VLabChemistryLabel: AgentComponentBase
	{
        /// <summary>
        /// This cache sits behind the public action property. It is null until the property is
        /// first read.
        /// </summary>
        private IVLabChemistryLabel _action = null;

		/// <summary>
		/// Unlike the private action properties in the other components here, this one is public.
		/// Other code can therefore reach the label action directly, without going through the
		/// tagged methods.
		/// </summary>
		public IVLabChemistryLabel action
		{
			get
			{
				// The lookup runs only while the cache is empty. If GetAction returns null, the
				// lookup is retried on every later access, and the forwarded call throws
				// NullReferenceException.
				if (_action == null)
				{
					_action = this.GetAction<IVLabChemistryLabel>();
				}

				return _action;
			}
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public bool Bind(ulong entityID)
		{
			return action.Bind(entityID);
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void Bend()
		{
			action.Bend();
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void Initialize(string attachPath , float radius , string chineseName , string chemistryExpression , float concentration , bool hideChemistryExpression = false , bool hideConcentration = false)
		{
			// The two hide flags default to false. For example, a C# call Initialize(p, 0.5f, n,
			// e, 1f) passes hideChemistryExpression=false and hideConcentration=false.
			action.Initialize(attachPath,radius,chineseName,chemistryExpression,concentration,hideChemistryExpression,hideConcentration);
		}
		

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void SetContent(string chineseName , string chemistryExpression , float concentration)
		{
			// This sets the name, expression and concentration in one forwarded call.
			// SetChineseName, SetChemistryExpression and SetConcentration each change a single
			// field.
			action.SetContent(chineseName,chemistryExpression,concentration);
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void SetRadius(float radius)
		{
			// The radius is passed unchanged, with no range check. Initialize also takes a radius,
			// so either call can set it.
			action.SetRadius(radius);
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void UnBend()
		{
			// This takes no arguments and pairs with Bend. The wrapper does not track which of the
			// two was called last.
			action.UnBend();
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void ShowConcentration()
		{
			// The visibility calls take no arguments and store nothing. Whether a field shown here
			// stays shown after SetContent depends only on the action.
			action.ShowConcentration();
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void HideConcentration()
		{
			action.HideConcentration();
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void SetChineseName(string chineseName)
		{
			action.SetChineseName(chineseName);
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void SetChemistryExpression(string chemistryExpression)
		{
			action.SetChemistryExpression(chemistryExpression);
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void SetConcentration(float concentration)
		{
			action.SetConcentration(concentration);
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void ShowChemistryExpression()
		{
			action.ShowChemistryExpression();
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void HideChemistryExpression()
		{
			// HideChemistryExpression and HideConcentration have the same effect as the hide flags
			// passed to Initialize, but they can be called at any time after setup.
			action.HideChemistryExpression();
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void ShowChineseName()
		{
			action.ShowChineseName();
		}

		[AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
			AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
		public void HideChineseName()
		{
			action.HideChineseName();
		}

	}
}
