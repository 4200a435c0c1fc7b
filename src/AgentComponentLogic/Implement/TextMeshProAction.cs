/*
 * Keeps TextMeshPro controllers per entity, keyed by the ID each one reports, and forwards text,
 * color, size and transform changes to the controller an ID names. int.MinValue marks failure:
 * Creat returns it and caches nothing when the controller reports that value. Calls with an
 * unknown ID do nothing.
 */
using ASETool;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
	[Autofac.Register(Singleton = false)]
	internal class TextMeshProAction : CommonAbilityBase, ITextMeshProAction, ISRBindEntity
	{
		private Dictionary<int, CTextMeshProCtrl> cache = new Dictionary<int, CTextMeshProCtrl>();

		public int Creat(string TextPath)
		{
			CTextMeshProCtrl work = new CTextMeshProCtrl(GO, TextPath);
			if (null != work && int.MinValue != work.GetID())
			{
				cache.Add(work.GetID(), work);
				return work.GetID();
			}

			return int.MinValue;
		}

		public void SetFontColor(int textID, Color color)
		{
			CTextMeshProCtrl tc = GetItem(textID);
			if (null != tc)
			{
				tc.SetFontColor(color);
			}
		}

		/// <summary>
		/// Negative sizes are dropped silently, but zero passes through: -1f returns early while 0f
		/// reaches the controller.
		/// </summary>
		public void SetFontSize(int textID, float fontSize)
		{
			if (fontSize < 0)
			{
				return;
			}

			CTextMeshProCtrl tc = GetItem(textID);
			if (null != tc)
			{
				tc.SetFontSize(fontSize);
			}
		}

		public void SetPosition(int textID, Vector3 pos)
		{
			CTextMeshProCtrl tc = GetItem(textID);
			if (null != tc)
			{
				tc.SetPosition(pos);
			}
		}

		/// <summary>
		/// Each quaternion component must lie in [-1, 1], the range of a unit quaternion's parts. A
		/// single value outside it, such as x = 1.2, aborts the whole call with no change. Unit
		/// length itself is not checked.
		/// </summary>
		public void SetRotation(int textID, float x, float y, float z, float w)
		{
			if(-1 > x || x > 1)
			{
				return;
			}
			if(-1 > y || y > 1)
			{
				return;
			}
			if(-1 > z || z > 1)
			{
				return;
			}
			if (-1 > w || w > 1)
			{
				return;
			}

			CTextMeshProCtrl tc = GetItem(textID);
			if (null != tc)
			{
				tc.SetRotation(x,y,z,w);
			}
		}

		public void SetEulerAngles(int textID, Vector3 euler)
		{
			CTextMeshProCtrl tc = GetItem(textID);
			if (null != tc)
			{
				tc.SetEulerAngles(euler);
			}
		}

		public void SetText(int textID, string text)
		{
			CTextMeshProCtrl tc = GetItem(textID);
			if (null != tc)
			{
				tc.SetText(text);
			}
		}

		protected CTextMeshProCtrl GetItem(int textID)
		{
			CTextMeshProCtrl tc = null;
			cache.TryGetValue(textID, out tc);
			return tc;
		}
	}
}
