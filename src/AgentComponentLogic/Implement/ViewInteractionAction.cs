using ASETool;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
	[Autofac.Register(Singleton = false)]
	/// <summary>
	/// 视觉交互组件能力类
	/// 用于拿到根据物体用不同碰撞体产生的交互对象ID集合。供其他组件可能需要的情况使用。
	/// </summary>
	internal class ViewInteractionAction : CommonAbilityBase, IViewInteractionAction, ISRBindEntity
	{
		/// <summary>
		/// 视觉交互逻辑类
		/// </summary>
		protected CViewInteraction _work = null;

		/*
		* 对外方法调用
		*/
		#region Method

		/// <summary>
		/// 初始化视觉交互类
		/// </summary>
		/// <returns>初始化是否成功。true:成功；false:失败</returns>
		public bool Init()
		{
			if (_work == null)
			{
				_work = new CViewInteraction();
				return _work != null;
			}
			return false;
		}

		/// <summary>
		/// 盒碰撞体交互
		/// </summary>
		/// <param name="_own">绑定此视觉交互的实体对象ID</param>
		/// <param name="_centerOffset">盒碰撞体的顶点相对于实体对象的摄像机画面中心点的偏移量</param>
		/// <param name="_halfExtents">盒碰撞体的一半宽高数据</param>
		/// <param name="_orientation">盒碰撞体相对于摄像机画面中心点的方向</param>
		/// <param name="_maxDistance">盒碰撞体发生检测碰撞的最大距离</param>
		/// <param name="_detectTag">检测碰撞标签，如果为空，那么就检测所有物体</param>
		/// <returns>碰撞到了的实验室对象ID集合</returns>
		public List<ulong> ViewBoxInteraction(ulong _own,
											  Vector3 _centerOffset,
											  Vector3 _halfExtents,
											  Quaternion _orientation,
											  float _maxDistance,
											  string _detectTag = "")
		{
			return _work.ViewBoxInteraction(Camera.main,
											EntityMgr.GetAgentById(_own).agentObj.transform,
											_centerOffset,
											_halfExtents,
											_orientation,
											_maxDistance,
											_detectTag);
		}

		/// <summary>
		/// 球碰撞体交互
		/// </summary>
		/// <param name="_own">绑定此视觉交互的实体对象ID</param>
		/// <param name="_centerOffset">球碰撞体相对于实体对象的摄像机画面中心点的偏移量</param>
		/// <param name="_radius">球碰撞体的半径大小</param>
		/// <param name="maxDistance">球碰撞体发生检测碰撞的最大距离</param>
		/// <param name="_detectTag">检测碰撞标签，如果为空，那么就检测所有物体</param>
		/// <returns>碰撞到了的实验室对象ID集合</returns>
		public List<ulong> ViewSphereInteraction(ulong _own,
												 Vector3 _centerOffset,
												 float _radius,
												 float maxDistance,
												 string _detectTag = "")
		{
			return _work.ViewSphereInteraction(Camera.main, 
											   EntityMgr.GetAgentById(_own).agentObj.transform,
											   _centerOffset,
											   _radius,
											   maxDistance,
											   _detectTag);
		}

		/// <summary>
		/// 射线碰撞体交互
		/// </summary>
		/// <param name="_maxDist">射线碰撞体最大检测距离</param>
		/// <param name="_detectTag">检测碰撞标签，如果为空，那么就检测所有物体</param>
		/// <returns>碰撞到了的实验室对象ID集合</returns>
		public List<ulong> ViewRayInteraction(float _maxDist, string _detectTag = "")
		{
			return _work.ViewRayInteraction(Camera.main, _maxDist, _detectTag);
		}
		#endregion
	}
}
