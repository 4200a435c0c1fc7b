/*
 * Adds and removes timers through one CTimeCtrl that is built from the GameObject on first use, so
 * the IDs AddTimer returns refer to the same instance that RemoveTimer uses.
 */
using ASETool;
using System;
using UnityEngine;

namespace IxroTix
{
	[Autofac.Register(Singleton = false)]
	internal class TimeCtrlAction : CommonAbilityBase, ITimeCtrlAction, ISRBindEntity
	{

		private CTimeCtrl _work = null;

		private CTimeCtrl work
		{
			get
			{
				if(_work == null)
				{
					_work = new CTimeCtrl(GO);
				}
				return _work;
			}
		}


		public int AddTimer(int start, int interval, Action<int> callback)
		{
			return work.AddTimer(start, interval, callback);

		}

		public void RemoveTimer(int timeID)
		{
			work.RemoveTimer(timeID);
		}
	}
}
