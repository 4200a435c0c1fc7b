/*
 * Wraps a text node's TextMeshPro so callers can set its text, size and colour, and the node's
 * local position and rotation. Init must run first; it reuses an existing TextMeshPro or adds one.
 */
using TMPro;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 3D 文字：控制文字节点上 TextMeshPro 的文字、字号、颜色，以及节点的位置、旋转
    /// </summary>
    public class TextMeshProCtrl : MonoBehaviour
    {
        private GameObject _textObj;
        private TextMeshPro _text;

        public void Init(GameObject textObj)
        {
            _textObj = textObj;
            _text = textObj.GetComponent<TextMeshPro>();
            if (_text == null)
                _text = textObj.AddComponent<TextMeshPro>();
        }

        public void SetText(string text)
        {
            _text.text = text;
        }

        public void SetFontSize(float fontSize)
        {
            _text.fontSize = fontSize;
        }

        public void SetFontColor(Color color)
        {
            _text.color = color;
        }

        public void SetPosition(Vector3 pos)
        {
            _textObj.transform.localPosition = pos;
        }

        public void SetRotation(float x, float y, float z, float w)
        {
            // The four components are used as given. This method and SetEulerAngles both write
            // localRotation, so whichever is called later wins.
            _textObj.transform.localRotation = new Quaternion(x, y, z, w);
        }

        public void SetEulerAngles(Vector3 euler)
        {
            _textObj.transform.localEulerAngles = euler;
        }
    }
}
