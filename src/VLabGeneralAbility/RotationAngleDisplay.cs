/*
 * Shows a fill-based dial under this object. Init loads and places the prefab and finds its Image,
 * and SetAngle drives the Image's fill amount. Init must run before the other two methods.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 旋转角度显示：在挂载物体下生成表盘预制体，用其中 Image 的填充量（0..1）显示转过的角度
    /// </summary>
    public class RotationAngleDisplay : MonoBehaviour
    {
        private GameObject _canvas;
        private Image _image;

        public void Init(string resPath, string imagePath, Quaternion localRotation, Vector3 localPosition, Vector3 localScale)
        {
            // The prefab is parented first, so the rotation, position and scale that follow are
            // relative to this object.
            _canvas = (GameObject)Instantiate(Resources.Load(resPath), transform);
            _canvas.transform.localRotation = localRotation;
            _canvas.transform.localPosition = localPosition;
            _canvas.transform.localScale = localScale;
            // imagePath is resolved inside the new prefab instance, not under this object.
            _image = FindUtility.FindChild(_canvas.transform, imagePath).GetComponent<Image>();
        }

        public void SetAngle(float process)
        {
            // Image.fillAmount keeps values within 0..1, so a value of 1.2 shows a full dial.
            _image.fillAmount = process;
        }

        public void SetAngleCanvasActive(bool isActive)
        {
            _canvas.SetActive(isActive);
        }
    }
}
