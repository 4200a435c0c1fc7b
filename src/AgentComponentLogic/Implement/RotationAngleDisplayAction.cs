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
				cache.Add(work.GetID(), work);
				return work.GetID();
			}

			return 0;
		}

		public void SetAngle(int angleID, float process)
		{
			CRotationAngleDisplay sl = GetItem(angleID);
			if (null != sl)
			{
				sl.SetAngle(process);
			}
		}

		public void SetAngleCanvasActive(int angleID, bool isActive)
		{
			CRotationAngleDisplay sl = GetItem(angleID);
			if (null != sl)
			{
				sl.SetAngleCanvasActive(isActive);
			}
		}

		protected CRotationAngleDisplay GetItem(int particleID)
		{
			CRotationAngleDisplay pc = null;
			cache.TryGetValue(particleID, out pc);
			return pc;
		}
	}
}
