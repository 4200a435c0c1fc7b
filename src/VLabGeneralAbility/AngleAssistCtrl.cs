/*
 * Draws an angle marker for a vertex and two points: two LineRenderer children for the sides, a
 * 21-point arc between the side directions, and a Text label at the middle of the arc. InitSetting
 * must run first, because it creates the four children that every other method writes to.
 * DrawAngle then recomputes all the geometry. The other setters only change visibility, width,
 * texture mode or text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 角度辅助：顶点到两点的两条线、两线间的圆弧和弧旁的角度文字。type 1 平面角（弧在物体的局部 XY 平面内），2 立体角（弧在两线所在的空间平面内）
    /// </summary>
    public class AngleAssistCtrl : MonoBehaviour
    {
        /// <summary>
        /// The arc is made of this many pieces, so it has ArcSegments + 1 = 21 points, and point 10
        /// is its middle.
        /// </summary>
        private const int ArcSegments = 20;
        /// <summary>
        /// Sets the arc radius as a share of the shorter side: sides of 2 and 5 give a radius of
        /// 0.6.
        /// </summary>
        private const float ArcRadiusRatio = 0.3f;

        private int _type;
        private LineRenderer _startLine;
        private LineRenderer _endLine;
        private LineRenderer _arcLine;
        private Text _label;

        /// <summary>
        /// Creates the four children under this object. Call it once before any other method,
        /// because they are all read without null checks.
        /// </summary>
        public void InitSetting(string path, int type)
        {
            _type = type;
            _startLine = CreateChild("StartLine").AddComponent<LineRenderer>();
            _endLine = CreateChild("EndLine").AddComponent<LineRenderer>();
            _arcLine = CreateChild("ArcLine").AddComponent<LineRenderer>();
            _label = CreateChild("AngleLabel").AddComponent<Text>();
        }

        /// <param name="linetype">0 实线，1 虚线（贴图平铺）</param>
        public void SetLineType(int linetype)
        {
            // Tile repeats the line texture along the length, which gives dashes; Stretch spreads
            // one copy of the texture over the whole line.
            LineTextureMode mode = linetype == 1 ? LineTextureMode.Tile : LineTextureMode.Stretch;
            _startLine.textureMode = mode;
            _endLine.textureMode = mode;
            _arcLine.textureMode = mode;
        }

        public void DrawAngle(Vector3 vertex, Vector3 start, Vector3 end, bool showArc)
        {
            SetLine(_startLine, vertex, start);
            SetLine(_endLine, vertex, end);

            Vector3 from = start - vertex;
            Vector3 to = end - vertex;
            // For type 1, both directions are flattened onto the plane normal to this object's
            // forward axis, its local XY plane. The arc and the radius then reflect only the
            // in-plane angle.
            if (_type == 1)
            {
                from = Vector3.ProjectOnPlane(from, transform.forward);
                to = Vector3.ProjectOnPlane(to, transform.forward);
            }
            // Example: sides 2 and 5 long give a radius of 0.6. FromToRotation gives the shortest
            // turn from one side to the other, and slerping from identity to it in 20 steps sweeps
            // the arc from the start side to the end side.
            float radius = Mathf.Min(from.magnitude, to.magnitude) * ArcRadiusRatio;
            Quaternion turn = Quaternion.FromToRotation(from, to);
            _arcLine.positionCount = ArcSegments + 1;
            for (int i = 0; i <= ArcSegments; i++)
            {
                Quaternion q = Quaternion.Slerp(Quaternion.identity, turn, (float)i / ArcSegments);
                _arcLine.SetPosition(i, vertex + q * from.normalized * radius);
            }
            // The arc points are filled even when the arc is hidden, so the label below still
            // finds the arc's midpoint.
            _arcLine.enabled = showArc;
            // Point ArcSegments / 2 = 10 is the half-way turn, which puts the label at the middle
            // of the arc.
            _label.transform.position = _arcLine.GetPosition(ArcSegments / 2);
        }

        public void SetUIStatus(bool value)
        {
            _label.gameObject.SetActive(value);
        }

        public void SetLineStatus(bool startLine, bool endLine, bool arc)
        {
            _startLine.enabled = startLine;
            _endLine.enabled = endLine;
            _arcLine.enabled = arc;
        }

        public void SetLineWidth(float value)
        {
            foreach (LineRenderer line in new[] { _startLine, _endLine, _arcLine })
            {
                line.startWidth = value;
                line.endWidth = value;
            }
        }

        public void SetAngleText(string text, float fontSize, Color color)
        {
            _label.text = text;
            // The size is truncated to an int: 14.7 becomes 14.
            _label.fontSize = (int)fontSize;
            _label.color = color;
        }

        private GameObject CreateChild(string name)
        {
            GameObject child = new GameObject(name);
            // worldPositionStays false puts the child at this object's origin with no local
            // rotation.
            child.transform.SetParent(transform, false);
            return child;
        }

        private static void SetLine(LineRenderer line, Vector3 from, Vector3 to)
        {
            line.positionCount = 2;
            line.SetPosition(0, from);
            line.SetPosition(1, to);
        }
    }
}
