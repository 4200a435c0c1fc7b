using ASETool;
using UnityEngine;
namespace IxroTix
{
	/// <summary>
	/// Ui旋钮交互
	/// </summary>
	public interface IUIRotationValueDisplayAction:ISRBindEntity
	{
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="elementPath">sr节点路径</param>
		/// <param name="rotatetypeValue">标题类型：1：角度；2：臭氧系数；3：温度；4：视野，5：系数，6：声控灵敏度</param>
		/// <param name="isLimitAngle">是否有转动限制</param>
		/// <param name="startangle">起始角度</param>
		/// <param name="maxangle">终点角度</param>
		/// <param name="isAngleOrPercent">滚动条上文字显示 true：数字，false：百分比</param>
		/// <param name="_luaactcallback">回调 param1：进度值；param2：上标题</param>
		void Init(string elementPath,
			int rotatetypeValue, bool isLimitAngle, float startangle, float maxangle, bool isAngleOrPercent, System.Action<float,string> _luaactcallback);
		/// <summary>
		/// 设置旋转轮方向
		/// </summary>
		/// <param name="eulerAngles"></param>
		/// <returns></returns>
		bool SetCircleRotation(Vector3 eulerAngles);
		/// <summary>
		/// 设置旋转轮坐标
		/// </summary>
		/// <param name="pos"></param>
		/// <returns></returns>
		bool SetCirclePos(Vector3 pos);

		/// <summary>
		/// 设置旋转轮的大小
		/// </summary>
		/// <param name="Radius"></param>
		/// <returns></returns>
		bool SetCircleRadius(float Radius);

		/// <summary>
		/// 设置旋钮活跃状态
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		void SetCircleActiveState(bool state);

		/// <summary>
		/// 是否显示旋钮文字
		/// </summary>
		/// <param name="isshowCirText"></param>
		/// <returns></returns>
		bool SetCircleIsShowCirText(bool isshowCirText);

		/// <summary>
		/// 设置滚动条的scale
		/// </summary>
		/// <param name="ScrollbarScale"></param>
		/// <returns></returns>
		bool SetScrollBarScale(float ScrollbarScale);

		/// <summary>
		/// 设置滚动条位置坐标
		/// </summary>
		/// <param name="ScrollbarPosition"></param>
		/// <returns></returns>
		bool SetScrollBarPosition(Vector3 ScrollbarPosition);

		/// <summary>
		/// 设置旋钮及滚动条方向 true:逆时针，false：顺时针
		/// </summary>
		/// <param name="direction"></param>
		/// <returns></returns>
		bool SetDirection(bool direction);

		/// <summary>
		/// 设置滚动条活跃状态
		/// </summary>
		/// <param name="state"></param>
		void SetScrollbarActiveState(bool state);


		/// <summary>
		/// 设置旋钮角度
		/// </summary>
		/// <param name="curangle"></param>
		void SetRotationAngle(int curangle);

		/// <summary>
		/// 移除旋钮交互
		/// </summary>
		void RemoveRotationDisplay();

		/// <summary>
		/// 设置旋钮交互，滚动窗交互使能状态
		/// </summary>
		/// <param name="active"></param>
		bool SetInteractiveEnable(bool active);

		bool SetElementGUID(string guid);

		int GetID();
	}
}
