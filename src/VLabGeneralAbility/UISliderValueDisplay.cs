/*
 * Builds a Scrollbar with title and value labels under a child element. It turns the bar's
 * progress p into a displayed value, either start + p·(end − start) or p as a percentage, and
 * reports p to an optional callback. Its internal static helpers build named UI objects, pick
 * titles and format values, and UIRotationValueDisplay reuses them. The instance setters return
 * false until InitSliderValue has created the bar.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace VLabGeneralAbility
{
    /// <summary>
    /// UI 滑动条交互：在元素下建 "Scrollbar"（UI.Scrollbar，子物体 "Title" 标题、"Text" 数值）；
    /// 进度 p 显示 start + p·(end − start)（textshowTypeValue 为 2 时显示百分比），并回调 p
    /// </summary>
    public class UISliderValueDisplay : MonoBehaviour
    {
        // 标题类型：1：角度；2：臭氧系数；3：温度；4：视野，5：系数，6：声控灵敏度
        private static readonly string[] Titles = { "角度", "臭氧系数", "温度", "视野", "系数", "声控灵敏度" };

        private Scrollbar _bar;
        private Text _text;
        private float _start, _end;
        private bool _percent;
        private Action<float> _callback;

        public void InitSliderValue(string elementPath, float startAngle, float endValue, float slidertypeValue, float textshowTypeValue, Action<float> _luaActCallBack)
        {
            Transform element = FindUtility.FindChild(transform, elementPath);
            if (element == null)
            {
                Debug.LogError(string.Format("InitSliderValue ERROR : 找不到元素 = {0}", elementPath));
                return;
            }
            _start = startAngle;
            _end = endValue;
            // The float is truncated, so 2.5 also selects percent mode. Any other value shows the
            // mapped number.
            _percent = (int)textshowTypeValue == 2;
            _callback = _luaActCallBack;
            _bar = BuildBar(element, Title((int)slidertypeValue), out _text);
            _bar.onValueChanged.AddListener(OnScroll);
            // The starting label shows the value for progress 0.
            _text.text = ValueText(_start, 0, _percent);
        }

        private void OnScroll(float process)
        {
            // Example: start 20, end 100 and progress 0.25 show "40", or "25%" in percent mode.
            _text.text = ValueText(_start + process * (_end - _start), process, _percent);
            _callback?.Invoke(process);
        }

        public bool SetScrollBarScale(float ScrollbarScale)
        {
            if (_bar == null) return false;
            _bar.transform.localScale = Vector3.one * ScrollbarScale;
            return true;
        }

        public bool SetScrollBarPosition(Vector3 ScrollbarPosition)
        {
            if (_bar == null) return false;
            _bar.transform.localPosition = ScrollbarPosition;
            return true;
        }

        public bool SetScrollbarAcitve(bool state)
        {
            if (_bar == null) return false;
            _bar.gameObject.SetActive(state);
            return true;
        }

        public bool SetScrollbarTextActive(bool isActive)
        {
            if (_bar == null) return false;
            // _text is created along with _bar, so the _bar check covers it.
            _text.gameObject.SetActive(isActive);
            return true;
        }

        internal static string Title(int type)
        {
            // Types 1 to 6 select Titles[type − 1]; any other type gives an empty title.
            return type >= 1 && type <= Titles.Length ? Titles[type - 1] : "";
        }

        internal static string ValueText(float value, float process, bool percent)
        {
            // "0.##" keeps at most two decimals, so 33.333 becomes "33.33" and 40 stays "40".
            return percent ? (process * 100).ToString("0.##") + "%" : value.ToString("0.##");
        }

        internal static GameObject NewUI(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            // With worldPositionStays false, the new object keeps default local position, rotation
            // and scale under its parent.
            go.transform.SetParent(parent, false);
            return go;
        }

        internal static Scrollbar BuildBar(Transform element, string title, out Text valueText)
        {
            GameObject bar = NewUI("Scrollbar", element);
            NewUI("Title", bar.transform).AddComponent<Text>().text = title;
            // The value label is handed out through valueText because the caller updates it on
            // every scroll.
            valueText = NewUI("Text", bar.transform).AddComponent<Text>();
            return bar.AddComponent<Scrollbar>();
        }
    }
}
