/*
 * Builds and drives a dial plus a scrollbar under an element found from the root, so
 * SetRootGameObject must be called before Init. Init stores the range and options, then creates
 * the Circle with its Dial image and angle text and a Scrollbar, using UISliderValueDisplay's
 * helpers. Dragging the bar and calling SetRotationAngle both go through SetAngle, which keeps the
 * dial, both texts, the bar and the callback in step. The remaining setters reposition, scale,
 * show or hide the created parts, and return false until Init has built them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace VLabGeneralAbility
{
    /// <summary>
    /// UI 旋钮交互：在元素下建 "Circle"（子物体 "Dial" 转盘图、"CirText" 角度文字）和 "Scrollbar"（同 UISliderValueDisplay）。
    /// 角度（有限制时夹在 [start, max]）转动转盘（逆时针为 +z），滚动条进度 p = (角度 − start) / (max − start)，并回调 (p, 标题)
    /// </summary>
    public class UIRotationValueDisplay : MonoBehaviour
    {
        private GameObject _root;
        private Transform _circle, _dial;
        private Text _cirText, _barText;
        private Scrollbar _bar;
        private bool _isLimit, _isNumber, _counterClockwise = true, _interactive = true;
        private float _start, _max, _angle;
        private string _title, _guid;
        private Action<float, string> _callback;

        public void SetRootGameObject(GameObject root)
        {
            _root = root;
        }

        public void Init(string elementPath, int rotatetypeValue, bool isLimitAngle, float startangle, float maxangle, bool isAngleOrPercent, Action<float, string> _luaactcallback)
        {
            Transform element = FindUtility.FindChild(_root.transform, elementPath);
            if (element == null)
            {
                Debug.LogError(string.Format("UIRotationValueDisplay Init ERROR : 找不到元素 = {0}", elementPath));
                return;
            }
            _title = UISliderValueDisplay.Title(rotatetypeValue);
            _isLimit = isLimitAngle;
            _start = startangle;
            _max = maxangle;
            _isNumber = isAngleOrPercent;
            _callback = _luaactcallback;
            _circle = UISliderValueDisplay.NewUI("Circle", element).transform;
            _dial = UISliderValueDisplay.NewUI("Dial", _circle).transform;
            _dial.gameObject.AddComponent<Image>();
            _cirText = UISliderValueDisplay.NewUI("CirText", _circle).AddComponent<Text>();
            _bar = UISliderValueDisplay.BuildBar(element, _title, out _barText);
            _bar.onValueChanged.AddListener(OnScroll);
            _angle = startangle;
            // PlaceDial reads _dial, _cirText and _barText, so it runs only after all three exist.
            PlaceDial();
        }

        // 拖动滚动条
        private void OnScroll(float process)
        {
            if (!_interactive)
            {
                // With interaction off, the bar snaps back to the current angle's progress without
                // notifying, so dragging has no effect.
                _bar.SetValueWithoutNotify(Process());
                return;
            }
            // Example: start 0, max 180 and progress 0.5 ask for 90.
            SetAngle(_start + process * (_max - _start));
        }

        public void SetRotationAngle(int curangle)
        {
            // Only Init sets _dial, so calls before a successful Init are ignored.
            if (_dial != null)
                SetAngle(curangle);
        }

        private void SetAngle(float angle)
        {
            // With the limit on and range 0 to 180, a request of 200 becomes 180. Without the
            // limit, the angle and its progress can go outside the range.
            _angle = _isLimit ? Mathf.Clamp(angle, _start, _max) : angle;
            PlaceDial();
            // Setting the bar without notifying keeps OnScroll from running again for this same
            // change.
            _bar.SetValueWithoutNotify(Process());
            _callback?.Invoke(Process(), _title);
        }

        private float Process()
        {
            // Example: start 0, max 180 and angle 45 give 0.25.
            return (_angle - _start) / (_max - _start);
        }

        private void PlaceDial()
        {
            // Counter-clockwise is the default and uses the angle as +z; clockwise negates it.
            _dial.localEulerAngles = new Vector3(0, 0, _counterClockwise ? _angle : -_angle);
            _cirText.text = _angle.ToString("0.##");
            // With _isNumber true the bar text shows the angle; with it false, it shows progress
            // as a percentage.
            _barText.text = UISliderValueDisplay.ValueText(_angle, Process(), !_isNumber);
        }

        public bool SetCircleRotation(Vector3 eulerAngles)
        {
            if (_circle == null) return false;
            _circle.localEulerAngles = eulerAngles;
            return true;
        }

        public bool SetCirclePos(Vector3 pos)
        {
            if (_circle == null) return false;
            _circle.localPosition = pos;
            return true;
        }

        public bool SetCircleRadius(float Radius)
        {
            if (_circle == null) return false;
            _circle.localScale = Vector3.one * Radius;
            return true;
        }

        public void SetCircleActiveState(bool state)
        {
            if (_circle != null)
                _circle.gameObject.SetActive(state);
        }

        public bool SetCircleIsShowCirText(bool isshowCirText)
        {
            if (_circle == null) return false;
            // _cirText is created together with _circle, so checking _circle covers it.
            _cirText.gameObject.SetActive(isshowCirText);
            return true;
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

        public void SetScrollbarActiveState(bool state)
        {
            if (_bar != null)
                _bar.gameObject.SetActive(state);
        }

        /// <summary>
        /// true：逆时针，false：顺时针
        /// </summary>
        public bool SetDirection(bool direction)
        {
            if (_dial == null) return false;
            _counterClockwise = direction;
            // The dial is placed again at once so the new direction shows without waiting for the
            // next angle change.
            PlaceDial();
            return true;
        }

        public bool SetInteractiveEnable(bool active)
        {
            _interactive = active;
            return true;
        }

        public bool SetElementGUID(string guid)
        {
            _guid = guid;
            return true;
        }

        /// <summary>
        /// 删除旋钮和滚动条，保留本组件
        /// </summary>
        public void RemoveRotationDisplay()
        {
            // Unity destroys these objects at the end of the frame. After that they compare equal
            // to null, so the guarded setters return false.
            if (_circle != null) Destroy(_circle.gameObject);
            if (_bar != null) Destroy(_bar.gameObject);
        }
    }
}
