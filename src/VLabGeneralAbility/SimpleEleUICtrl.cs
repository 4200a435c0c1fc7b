/*
 * Shows a knob's angle on a panel found under this object. InitPath resolves the panel and caches
 * a Text and an Image from it. After that, SetChange writes the angle as text, turns the Image
 * about z by that angle, and shows the panel only while dragging. SetUIActive toggles the panel
 * directly, and it does nothing until InitPath has found the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 简单电学元件的数值面板：InitPath 找到面板（其下的 Text 显示角度、Image 为指针）；
    /// SetChange 显示旋钮角度并把指针转到该角度（绕 z），手拖动时面板显示、松手时隐藏
    /// </summary>
    public class SimpleEleUICtrl : MonoBehaviour
    {
        private GameObject _panel;
        private Text _text;
        private Image _pointer;

        public void InitPath(string childPath)
        {
            _panel = FindUtility.FindChildGameObject(transform, childPath);
            if (_panel == null)
            {
                Debug.LogError(string.Format("SimpleEleUICtrl InitPath ERROR : 找不到面板 = {0}", childPath));
                return;
            }
            // Passing true also searches inactive children, because the panel is often hidden at
            // this point. The search checks the panel itself before its children.
            _text = _panel.GetComponentInChildren<Text>(true);
            _pointer = _panel.GetComponentInChildren<Image>(true);
        }

        public void SetChange(float angle, bool handrag)
        {
            if (_panel == null) return;
            if (_text != null) _text.text = angle.ToString("0.##");
            if (_pointer != null) _pointer.transform.localEulerAngles = new Vector3(0, 0, angle);
            _panel.SetActive(handrag);
        }

        public void SetUIActive(bool value)
        {
            if (_panel != null) _panel.SetActive(value);
        }
    }
}
