/*
 * Base for parts driven by a scrollbar. A subclass's InitPath calls Link, which resolves the UI
 * root, the Scrollbar and the part under this object. Link also caches a Text under the UI root,
 * applies the optional step count, and subscribes OnScroll. Subclasses therefore react to progress
 * values in [0, 1]. SetTextContent writes to the cached Text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace VLabGeneralAbility
{
    /// <summary>
    /// UI 滚动条驱动 3D 部件：找到 UI 根、其上的文字、滚动条（UI.Scrollbar）和部件；滚动条进度变化时调用 OnScroll。
    /// 路径都相对本物体；_map 键 "gearCount"：档位数（滚动条按档吸附）
    /// </summary>
    public abstract class UIGearCtrlBase : MonoBehaviour
    {
        protected Transform _part;
        private Text _text;

        protected bool Link(string uiPath, string scrollerPath, string partPath, Dictionary<string, object> map)
        {
            Transform ui = FindUtility.FindChild(transform, uiPath);
            Transform scroller = FindUtility.FindChild(transform, scrollerPath);
            Scrollbar bar = scroller == null ? null : scroller.GetComponent<Scrollbar>();
            _part = FindUtility.FindChild(transform, partPath);
            if (ui == null || bar == null || _part == null)
            {
                Debug.LogError(string.Format("InitPath ERROR : 找不到 UI = {0}、滚动条 = {1} 或部件 = {2}", uiPath, scrollerPath, partPath));
                return false;
            }
            // Without an argument, GetComponentInChildren skips inactive objects, so a hidden Text
            // leaves _text null.
            _text = ui.GetComponentInChildren<Text>();
            if (map != null && map.TryGetValue("gearCount", out object count))
                bar.numberOfSteps = Convert.ToInt32(count);
            bar.onValueChanged.AddListener(OnScroll);
            return true;
        }

        protected abstract void OnScroll(float process);

        public void SetTextContent(string text)
        {
            if (_text == null)
            {
                Debug.LogError("SetTextContent ERROR : UI 上没有文字");
                return;
            }
            _text.text = text;
        }
    }
}
