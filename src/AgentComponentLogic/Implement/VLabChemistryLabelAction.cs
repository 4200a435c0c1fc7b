/*
 * Gives the entity a chemistry label found from a root path under its GameObject and passes show,
 * hide, content, radius and bend calls straight to it. Every call is null-conditional, so nothing
 * happens until Initialize has produced a label.
 */
using ASETool;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
	[Autofac.Register(Singleton = false)]
	internal class VLabChemistryLabelAction : CommonAbilityBase, IVLabChemistryLabel, ISRBindEntity
	{
		/// <summary>
		/// Taken from CVLabChemistryLabel in Initialize and never replaced once it is set.
		/// </summary>
		private ChemistryLabel chemistryLabel;

		public void Bend()
		{
			chemistryLabel?.Bend();
		}

		public void HideChemistryExpression()
		{
			chemistryLabel?.HideChemistryExpression();
		}

		public void HideChineseName()
		{
			chemistryLabel?.HideChineseName();
		}

		public void HideConcentration()
		{
			chemistryLabel?.HideConcentration();
		}

		/// <summary>
		/// Runs only while no label is held. Once a label exists, later calls ignore their
		/// arguments, so changes have to go through the setters. If the wrapper yields no label,
		/// the field stays null and a later Initialize tries again.
		/// </summary>
		public void Initialize(string rootPath, float radius, string chineseName, string chemistryExpression, float concentration, bool hideChemistryExpression = false, bool hideConcentration = false)
		{
			if (chemistryLabel == null)
			{
				CVLabChemistryLabel work = new CVLabChemistryLabel(GO, rootPath);
				chemistryLabel = work.ChemistryLabel;
				chemistryLabel?.Initialize(radius, chineseName, chemistryExpression, concentration, hideChemistryExpression, hideConcentration);
			}

		}

		public void SetChemistryExpression(string chemistryExpression)
		{
			chemistryLabel?.SetChemistryExpression(chemistryExpression);
		}

		public void SetChineseName(string chineseName)
		{
			chemistryLabel?.SetChineseName(chineseName);
		}

		public void SetConcentration(float concentration)
		{
			chemistryLabel?.SetConcentration(concentration);
		}

		public void SetContent(string chineseName, string chemistryExpression, float concentration)
		{
			chemistryLabel?.SetContent(chineseName, chemistryExpression, concentration);
		}

		public void SetRadius(float radius)
		{
			chemistryLabel?.SetRadius(radius);
		}

		public void ShowChemistryExpression()
		{
			chemistryLabel?.ShowChemistryExpression();
		}

		public void ShowChineseName()
		{
			chemistryLabel?.ShowChineseName();
		}

		public void ShowConcentration()
		{
			chemistryLabel?.ShowConcentration();
		}

		public void UnBend()
		{
			chemistryLabel?.UnBend();
		}
	}
}
