/*
 * Samples an ellipse into the Trace array each LateUpdate and draws it with immediate-mode GL
 * lines in OnRenderObject. LateUpdate runs before rendering, so each frame's drawing uses that
 * frame's trace, built from the public fields as they stand at that moment.
 */
using UnityEngine;

namespace VLabGeneralAbility.GL_Line
{
    /// <summary>
    /// 示波器的环（GL 线）：X、Y 两路正弦信号相差 90°，幅值为 ScreenParam（(0,0) 为点，一路为 0 为线，否则为环）；
    /// 每点 = Offset + Enhance·信号，限制在 X/Y/Z_Border（min,max）内；颜色 = lineColor × Brightness。
    /// 示波器（OscilloscopeCompId 相同）写入 On_Off、Brightness、Offset、Enhance。
    /// </summary>
    public class GLine : MonoBehaviour
    {
        public const int Samples = 100;

        public float Brightness = 1;
        public Color lineColor = Color.white;
        public bool DebugBorder;
        public Vector3 Enhance = Vector3.one;
        public Vector3 Offset;
        public bool On_Off;
        public string OscilloscopeCompId;
        public Vector2 ScreenParam;
        public Vector2 X_Border = new Vector2(-1, 1);
        public Vector2 Y_Border = new Vector2(-1, 1);
        public Vector2 Z_Border = new Vector2(-1, 1);

        /// <summary>本帧的环（局部坐标，首尾相接），关闭时为空</summary>
        public Vector3[] Trace { get; private set; } = new Vector3[0];
        /// <summary>
        /// Multiplying a Color by a float scales all four channels, alpha included.
        /// </summary>
        public Color DrawColor => lineColor * Brightness;

        void LateUpdate()
        {
            if (!On_Off)
            {
                Trace = new Vector3[0];
                return;
            }
            // Samples + 1 points are taken, so the last one at t = 2π repeats the first and closes
            // the loop.
            var points = new Vector3[Samples + 1];
            for (int i = 0; i <= Samples; i++)
            {
                float t = 2 * Mathf.PI * i / Samples;
                // Example: Offset 0, Enhance (1,1,1) and ScreenParam (1, 0.5) give an ellipse with
                // x radius 1 and y radius 0.5; every point's z equals Offset.z.
                Vector3 p = Offset + Vector3.Scale(Enhance, new Vector3(ScreenParam.x * Mathf.Cos(t), ScreenParam.y * Mathf.Sin(t), 0));
                // Clamping works per axis, so parts of the ellipse beyond a border are flattened
                // onto it rather than cut away.
                points[i] = new Vector3(Mathf.Clamp(p.x, X_Border.x, X_Border.y), Mathf.Clamp(p.y, Y_Border.x, Y_Border.y), Mathf.Clamp(p.z, Z_Border.x, Z_Border.y));
            }
            Trace = points;
        }

        void OnRenderObject()
        {
            GL.Begin(GL.LINES);
            GL.Color(DrawColor);
            // GL.LINES takes vertices in pairs, so each segment emits both of its ends; an empty
            // trace draws nothing.
            for (int i = 0; i + 1 < Trace.Length; i++)
            {
                GL.Vertex(transform.TransformPoint(Trace[i]));
                GL.Vertex(transform.TransformPoint(Trace[i + 1]));
            }
            if (DebugBorder)
            {
                // 边框：X/Y 边界围成的矩形（Z 取下界）
                for (int i = 0; i < 4; i++)
                {
                    GL.Vertex(transform.TransformPoint(Corner(i)));
                    GL.Vertex(transform.TransformPoint(Corner(i + 1)));
                }
            }
            GL.End();
        }

        private Vector3 Corner(int i)
        {
            // i % 4 makes Corner(4) equal Corner(0), which closes the rectangle; the corners run
            // (xmin, ymin), (xmax, ymin), (xmax, ymax), (xmin, ymax).
            i %= 4;
            return new Vector3(i == 1 || i == 2 ? X_Border.y : X_Border.x, i >= 2 ? Y_Border.y : Y_Border.x, Z_Border.x);
        }
    }
}
