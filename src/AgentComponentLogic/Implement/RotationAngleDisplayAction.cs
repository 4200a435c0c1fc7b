/*
 * Creates CRotationAngleDisplay objects on the bound GameObject and lets callers reach them by ID.
 * Create stores each display in a dictionary under its GetID value and returns that ID. SetAngle
 * and SetAngleCanvasActive look the display up and forward the call, and they do nothing for IDs
 * that are not in the cache.
 */
using ASETool;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
	[Autofac.Register(Singleton = false)]
	internal class RotationAngleDisplayAction : CommonAbilityBase, IRotationAngleDisplayAction, ISRBindEntity
	{
		private Dictionary<int, CRotationAngleDisplay> cache = new Dictionary<int, CRotationAngleDisplay>();

		public int Create(string parentPath, string ResPath, string imagePath, Quaternion rotation, Vector3 position, Vector3 scale)
		{
			CRotationAngleDisplay work = new CRotationAngleDisplay(GO, parentPath, ResPath, imagePath, rotation, position, scale);
			if (null != work)
			{
				// Dictionary.Add throws if a display with the same ID is already cached.
				cache.Add(work.GetID(), work);
				return work.GetID();
			}

			return 0;
		}

		public void SetAngle(int angleID, float process)
		{
			CRotationAngleDisplay display = GetItem(angleID);
			if (null != display)
			{
				display.SetAngle(process);
			}
		}

		public void SetAngleCanvasActive(int angleID, bool isActive)
		{
			CRotationAngleDisplay display = GetItem(angleID);
			if (null != display)
			{
				display.SetAngleCanvasActive(isActive);
			}
		}

		protected CRotationAngleDisplay GetItem(int angleID)
		{
			CRotationAngleDisplay display = null;
			// TryGetValue leaves display null for an unknown ID, and both callers then skip the
			// call.
			cache.TryGetValue(angleID, out display);
			return display;
		}
	}
}
