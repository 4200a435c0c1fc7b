/*
 * Draws a dimension line from this object's local origin along X or Z and labels it with the
 * projected length. SetSettings creates the LineRenderer and the Text label, so it must run before
 * any other setter. SetOrigin and SetTerminus recompute the line and label through Refresh, while
 * SetParams only recolors and resizes parts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VLabGeneralAbility.IndicatorLine
{
    /// <summary>
    /// 尺寸标注线（挂在预制体 UI/Items/IndicatorLine 的实例上）：标注线位于父物体局部坐标的 origin，按 rot 旋转，
    /// 沿 X 或 Z 轴画到 terminus 在该轴上的位置；标签显示该轴上的长度（米、毫米×1000、厘米×100）。
    /// 各部件（0 文字、1/2 左/右线、3/4 左/右边框、5 文字描边）的颜色、尺寸按槽记录，−1 表示不变；设置一槽只改该部件。
    /// </summary>
    public class IndicatorLine : MonoBehaviour
    {
        public enum Direction { X, Z }
        public enum UnitType { Meter, MiliMeter, CentiMeter }
        public enum ObjType { BLACK_NORMAL_LINE, BLACK_NORMAL_DASHLINE, RED_THICK_DASHLINE, BLACK_THICK_LINE, BLACK_THICK_DASHELINE, LINE_BOX }

        private Direction direction;
        private UnitType unit;
        private Vector3 origin;
        private Vector3 terminus;
        private bool lookAtCam;
        private bool flag7;
        private LineRenderer line;
        private Text label;

        /// <summary>标签显示的数值（所选单位）</summary>
        public float Value { get; private set; }
        public Color[] PartColors { get; } = new Color[6];
        public Vector2[] PartSizes { get; } = new Vector2[6];

        public void SetSettings(Direction dir, Vector3 origin, Vector3 terminus, Vector3 rot, UnitType unit, bool lookAtCam, bool flag7)
        {
            direction = dir;
            this.unit = unit;
            this.lookAtCam = lookAtCam;
            this.flag7 = flag7;
            line = gameObject.AddComponent<LineRenderer>();
            // Local-space positions let the line follow this object's position and rotation.
            line.useWorldSpace = false;
            line.positionCount = 2;
            label = new GameObject("Text").AddComponent<Text>();
            label.transform.SetParent(transform, false);
            SetRotation(rot);
            // terminus is stored before SetOrigin because SetOrigin calls Refresh, which reads
            // both points.
            this.terminus = terminus;
            SetOrigin(origin);
        }

        public void SetOrigin(Vector3 origin)
        {
            this.origin = origin;
            transform.localPosition = origin;
            Refresh();
        }

        public void SetTerminus(Vector3 terminus)
        {
            this.terminus = terminus;
            Refresh();
        }

        public void SetRotation(Vector3 euler)
        {
            transform.localEulerAngles = euler;
        }

        public void DisposeObject()
        {
            Destroy(gameObject);
        }

        public void SetParams(ObjType slot, Color color, Vector2 size)
        {
            // The ObjType value serves as the slot index, so BLACK_NORMAL_LINE is slot 0 and
            // LINE_BOX is slot 5; only slots 0, 1 and 2 change a renderer, and the others are only
            // recorded.
            int i = (int)slot;
            PartColors[i] = color;
            // A size component of −1 keeps the recorded value, which starts at 0.
            PartSizes[i] = new Vector2(size.x == -1 ? PartSizes[i].x : size.x, size.y == -1 ? PartSizes[i].y : size.y);
            if (i == 1) { line.startColor = color; line.startWidth = PartSizes[1].y; }
            if (i == 2) { line.endColor = color; line.endWidth = PartSizes[2].y; }
            // Font size comes from size.x truncated to an int, while the line slots take size.y as
            // their width.
            if (i == 0) { label.color = color; label.fontSize = (int)PartSizes[0].x; }
        }

        private void Refresh()
        {
            Vector3 axis = direction == Direction.X ? Vector3.right : Vector3.forward;
            // Only the part of the offset along the chosen axis counts; movement along the other
            // axes is ignored.
            float d = Vector3.Dot(terminus - origin, axis);
            line.SetPosition(0, Vector3.zero);
            line.SetPosition(1, axis * d);
            float factor = unit == UnitType.Meter ? 1 : unit == UnitType.MiliMeter ? 1000 : 100;
            // Example: an offset of 0.123 along X in centimeters gives Value 12.3, with the label
            // "12.3cm" placed at 0.0615; a negative offset draws the line backwards but still
            // shows a positive value.
            Value = Mathf.Abs(d) * factor;
            label.transform.localPosition = axis * d / 2;
            // "0.##" prints at most two decimals and drops trailing zeros.
            label.text = Value.ToString("0.##") + (unit == UnitType.Meter ? "m" : unit == UnitType.MiliMeter ? "mm" : "cm");
        }
    }
}
