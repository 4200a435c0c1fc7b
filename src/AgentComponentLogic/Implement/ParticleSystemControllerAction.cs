/*
 * Lets one entity own several particle-system controllers, each built from a path under the
 * entity's GameObject and found later by the integer ID the controller reports. Create puts a
 * controller in the cache and hands its ID back, and every other method resolves the ID through
 * GetItem first. An ID that was never created resolves to null, so the state queries answer false
 * and the setters do nothing instead of throwing.
 */
using System.Collections.Generic;
using ASETool;
using UnityEngine;

namespace IxroTix
{
	[Autofac.Register(Singleton = false)]
	internal class ParticleSystemControllerAction : CommonAbilityBase, IParticleSystemControllerAction, ISRBindEntity
	{
		/// <summary>
		/// Keyed by each controller's own GetID value. Entries are only added here and never
		/// removed.
		/// </summary>
		private Dictionary<int,CParticleSystemController> cache = new Dictionary<int, CParticleSystemController>();

		public int CreateParticleSystem(string particlePath)
		{
			CParticleSystemController pc = new CParticleSystemController(GO, particlePath);
			if (null != pc)
			{
				// Dictionary.Add throws if a second controller reports an ID that is already
				// cached, so controller IDs must be unique within one entity.
				cache.Add(pc.GetID(), pc);
				return pc.GetID();
			}

			return 0;
		}

		/// <summary>
		/// For an unknown ID, false does not mean the system is paused, playing or stopped; all
		/// three queries return false together.
		/// </summary>
		public bool GetIsPaused(int particleID)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				return pc.GetIsPaused();
			}

			return false;
		}

		public bool GetIsPlaying(int particleID)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				return pc.GetIsPlaying();
			}

			return false;
		}

		public bool GetIsStopped(int particleID)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				return pc.GetIsStopped();
			}

			return false;
		}

		public void Pause(int particleID)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.Pause();
			}
		}

		public void Play(int particleID)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.Play();
			}
		}

		public void SetLoop(int particleID, bool isLoop)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.SetLoop(isLoop);
			}
		}

		public void SetParticleActive(int particleID, bool isActive)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.SetParticleActive(isActive);
			}
		}

		public void SetPlayOnAwake(int particleID, bool isPlayOnAwake)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.SetPlayOnAwake(isPlayOnAwake);
			}
		}

		public void SetStartColor(int particleID, Color color)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.SetStartColor(color);
			}
		}

		public void SetStartSize(int particleID, float size)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.SetStartSize(size);
			}
		}

		public void Stop(int particleID)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.Stop();
			}
		}

		public void SetUseVirtualtime(int particleID, bool value)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.SetUseVirtualtime(value);
			}
		}

		public void SetStartLiftTime(int particleID, float time)
		{
			CParticleSystemController pc = GetItem(particleID);
			if (null != pc)
			{
				pc.SetStartLiftTime(time);
			}
		}

		/// <summary>
		/// TryGetValue leaves pc null on a miss, and every caller checks for that null before
		/// forwarding.
		/// </summary>
		protected CParticleSystemController GetItem(int particleID)
		{
			CParticleSystemController pc = null;
			cache.TryGetValue(particleID, out pc);
			return pc;
		}


	}
}
