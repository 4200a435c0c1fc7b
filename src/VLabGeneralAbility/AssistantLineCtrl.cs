/*
 * Draws a two-point measuring line on a child found by path and shows the distance in a Text label
 * parented to that child. CreateAssLine must run before the other methods. Each CaculateDistance
 * call moves the line ends, updates Distance, and moves and rewrites the label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 辅助测量线：子物体 path 上的两点连线及距离标签（标签为其子物体，按初始角度 rot 旋转）
    /// </summary>
    public class AssistantLineCtrl : MonoBehaviour
    {
        private Transform lineObj;
        private LineRenderer line;
        private Text label;

        /// <summary>最近一次算出的距离 |end−start|</summary>
        public float Distance { get; private set; }
        /// <summary>测量工具类型</summary>
        public int MeterType { get; private set; }

        /// <param name="type">暂不使用</param>
        public void CreateAssLine(string path, int type, Vector3 rot)
        {
            lineObj = FindUtility.FindChild(transform, path);
            line = lineObj.gameObject.AddComponent<LineRenderer>();
            line.positionCount = 2;
            label = new GameObject("Label").AddComponent<Text>();
            label.transform.SetParent(lineObj, false);
            // The label keeps this local rotation under the line object; later calls change only
            // its position.
            label.transform.localEulerAngles = rot;
        }

        public void SetUIActive(bool value)
        {
            label.gameObject.SetActive(value);
        }

        /// <summary>两点各加 offset；isLocal 时为 path 物体父物体的局部坐标，否则为世界坐标</summary>
        public void CaculateDistance(Vector3 start, Vector3 end, Vector3 offset, bool isLocal)
        {
            Vector3 a = start + offset, b = end + offset;
            // If the line object has no parent, the local points are used as world points.
            if (isLocal && lineObj.parent != null)
            {
                a = lineObj.parent.TransformPoint(a);
                b = lineObj.parent.TransformPoint(b);
            }
            line.SetPosition(0, a);
            line.SetPosition(1, b);
            // The distance uses the raw points, so the shared offset cancels and the value stays
            // in the input's units even when isLocal transforms the drawn ends.
            Distance = Vector3.Distance(start, end);
            label.transform.position = (a + b) / 2;
            // Shows up to three decimals with trailing zeros dropped: 1.23456 shows as 1.235, and
            // 2 shows as 2.
            label.text = Distance.ToString("0.###");
        }

        public void ChangeMeterType(int type)
        {
            MeterType = type;
        }
    }
}
