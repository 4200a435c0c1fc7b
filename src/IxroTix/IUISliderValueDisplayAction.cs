using ASETool;
using UnityEngine;
namespace IxroTix
{ /// <summary>
  /// UI滑动条交互
  /// </summary>
  public interface IUISliderValueDisplayAction:ISRBindEntity
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="elementPath">SR节点路径</param>
        /// <param name="startAngle">起始值</param>
        /// <param name="endValue">终点值</param>
        /// <param name="slidertypeValue">标题类型：1：角度；2：臭氧系数；3：温度；4：视野，5：系数，6：声控灵敏度</param>
        /// <param name="textshowTypeValue">滚动条上文字显示类型</param>
        /// <param name="_luaActCallBack">回调 param1：进度值</param>
        void InitSliderValue(string elementPath,
            float startAngle, float endValue, float slidertypeValue, float textshowTypeValue, System.Action<float> _luaActCallBack);

        /// <summary>
        /// 设置滚动条的scale
        /// </summary>
        /// <param name="ScrollbarScale"></param>
        /// <returns></returns>
        bool SetScrollBarScale(float ScrollbarScale);

        /// <summary>
        /// 设置滚动条坐标
        /// </summary>
        /// <param name="ScrollbarPosition"></param>
        /// <returns></returns>
        bool SetScrollBarPosition(Vector3 ScrollbarPosition);

        /// <summary>
        /// 设置滚动条活跃状态
        /// </summary>
        /// <param name="state"></param>
        bool SetScrollbarAcitve(bool state);

		/// <summary>
		/// Shows or hides the text on the scrollbar. Like the other setters, it takes no element
		/// path and returns a bool, so it acts on the slider set up by InitSliderValue.
		/// </summary>
		bool SetScrollbarTextActive(bool isActive);
	}
}
