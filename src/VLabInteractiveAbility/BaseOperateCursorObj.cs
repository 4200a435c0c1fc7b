/*
 * Switches the cursor through begin, operate and end styles as mouse events arrive on this
 * object's collider. _shown is static, so one displayed style is shared by every instance, and
 * Show skips repeated switches. CursorStyleManager fills in Begin, Operate and End.
 */
using SRInputInteractiveLib;
using UnityEngine;

namespace VLabInteractiveAbility
{
    /// <summary>
    /// 物体各操作阶段的光标：鼠标进入显示开始光标，按下/拖动显示操作光标，松开或未按下时离开显示结束光标。
    /// 显示 = 在 ICursorMgr 中激活该光标并关闭上一阶段的光标；所有物体共用一个显示中的阶段光标
    /// </summary>
    public class BaseOperateCursorObj : MonoBehaviour
    {
        internal string Begin, Operate, End;
        private static string _shown;
        private bool _pressed;

        private void OnMouseEnter()
        {
            Show(Begin);
        }

        private void OnMouseDown()
        {
            _pressed = true;
            Show(Operate);
        }

        private void OnMouseDrag()
        {
            Show(Operate);
        }

        private void OnMouseUp()
        {
            _pressed = false;
            Show(End);
        }

        private void OnMouseExit()
        {
            // Leaving the object mid-drag keeps the operate cursor until the button is released.
            if (!_pressed)
                Show(End);
        }

        private void Show(string style)
        {
            if (style == _shown)
                return;
            // ICursorMgr is resolved from the container on each switch.
            ICursorMgr mgr = Autofac.ResolutionExtensions.Resolve<ICursorMgr>(Autofac.DependencyInjection.Container);
            // The new style is activated before the previous one is deactivated.
            mgr.SetActiveCursor(style);
            if (_shown != null)
                mgr.DisactiveCursor(_shown);
            _shown = style;
        }
    }
}
