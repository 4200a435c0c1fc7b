/*
 * Animates a mesh as a vibrating line. Init records the rest vertices and the sorted distinct
 * vertex coordinates along the chosen axis, and each of these is a section a hand can sit on. Each
 * hand added with SetHandOfLineShock sends a sine wave outward. While vibration is on, Update
 * advances a shared clock and offsets every rest vertex by the summed displacement of all hands at
 * its axis coordinate. The position getters use the same Displacement, so the points they report
 * match the drawn mesh. Init must run first, because the hand and position methods read the arrays
 * it sets.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 长线振动：网格沿局部轴 lineDict 铺开，"手"在第 position 个截面（沿轴的不同坐标，由小到大）以振幅 zhenFu、
    /// 频率 lineShock 沿轴 handDict（0 x，1 y，2 z）抖动，横波以 speed 向两侧传播。
    /// moveMode：波前从手处以 speed 逐步传开（否则整条线立刻处于稳态）；isReduct：振幅随离手的距离线性衰减到线的另一端为零。
    /// </summary>
    public class LongLineAbility : MonoBehaviour
    {
        private class Hand
        {
            public float zhenFu, speed, start;
            public int handDict;
            public bool moveMode, isReduct;
        }

        private int axis;
        private float frequency;
        private Mesh mesh;
        private Vector3[] rest;
        private float[] sections;
        private Vector3 restCenter;
        private readonly Dictionary<int, Hand> hands = new Dictionary<int, Hand>();
        private bool vibrating;
        private float clock;
        private float anyValue;

        public void Init(string lineDict, int lineShock)
        {
            // lineDict must be a single x, y or z in either case. Anything else gives -1, and the
            // Vector3 indexer below then throws.
            axis = "xyz".IndexOf(lineDict.ToLower());
            frequency = lineShock;
            mesh = GetComponent<MeshFilter>().mesh;
            rest = mesh.vertices;
            // Rounding to 4 decimals merges vertices of one cross-section despite float noise. A
            // mesh laid out at 0, 0.5 and 1 along the axis gives three sections, and hand
            // positions index this sorted array.
            sections = rest.Select(v => (float)System.Math.Round(v[axis], 4)).Distinct().OrderBy(s => s).ToArray();
            mesh.RecalculateBounds();
            // The rest centre supplies the off-axis coordinates of the line's centre for PointAt.
            restCenter = mesh.bounds.center;
        }

        public void SetHandOfLineShock(int position, float zhenFu, int handDict, bool moveMode, float speed, bool isReduct)
        {
            if (position < 0 || position >= sections.Length)
            {
                Debug.LogError("LongLineAbility error : position out of line " + position);
                return;
            }
            // A new hand at an occupied position replaces the old one. Its start is the current
            // clock, so its wave begins now rather than when vibration started.
            hands[position] = new Hand { zhenFu = zhenFu, handDict = handDict, moveMode = moveMode, speed = speed, isReduct = isReduct, start = clock };
        }

        public void RemoveHandOfLineShock(int position)
        {
            hands.Remove(position);
        }

        public void SetLineZhenFu(int position, float zhenFu)
        {
            if (hands.TryGetValue(position, out Hand hand))
                hand.zhenFu = zhenFu;
        }

        public void StartZhenDong()
        {
            vibrating = true;
        }

        public void StopZhenDong()
        {
            vibrating = false;
            // Writing back the rest vertices restores the straight line. The clock is not reset,
            // so restarting continues the shared time.
            mesh.vertices = rest;
        }

        public Vector3 GetHandofDiection(int position)
        {
            if (!hands.TryGetValue(position, out Hand hand))
                return Vector3.zero;
            Vector3 dir = Vector3.zero;
            dir[hand.handDict] = 1;
            // handDict must be 0, 1 or 2. The local unit axis is rotated into world space, so the
            // result ignores scale.
            return transform.rotation * dir;
        }

        public Vector3 GetHandofPosition(int position)
        {
            if (!hands.ContainsKey(position))
                return Vector3.zero;
            return PointAt(sections[position]);
        }

        public Vector3 GetAnyPosition()
        {
            // Mathf.Lerp clamps anyValue to the range 0–1, so values outside it pin to the line's
            // ends.
            return PointAt(Mathf.Lerp(sections[0], sections[sections.Length - 1], anyValue));
        }

        /// <summary>value：线上的参数，0 为线的起端，1 为末端</summary>
        public void SetAnyPosition(float value)
        {
            anyValue = value;
        }

        private void Update()
        {
            if (!vibrating)
                return;
            // The clock advances only while vibrating, so stopping pauses every hand's phase and
            // wavefront.
            clock += Time.deltaTime;
            Vector3[] verts = new Vector3[rest.Length];
            for (int i = 0; i < rest.Length; i++)
                verts[i] = rest[i] + Displacement(rest[i][axis]);
            mesh.vertices = verts;
        }

        // 各手在线上坐标 s 处引起的横向位移之和
        private Vector3 Displacement(float s)
        {
            Vector3 d = Vector3.zero;
            // Because the result is zero when not vibrating, GetHandofPosition and GetAnyPosition
            // report rest positions after a stop.
            if (!vibrating)
                return d;
            float length = sections[sections.Length - 1] - sections[0];
            foreach (var pair in hands)
            {
                Hand hand = pair.Value;
                float r = Mathf.Abs(s - sections[pair.Key]);
                // t is the hand's elapsed time minus the travel time r / speed. For example, speed
                // 2 and r 1 delay the wave by 0.5 s relative to the hand.
                float t = clock - hand.start - r / hand.speed;
                // In moveMode, points the wavefront has not reached stay at rest. Otherwise a
                // negative t still gives a sine, so the whole line oscillates at once.
                if (hand.moveMode && t < 0)
                    continue;
                // The falloff is linear over the full line length: length 2 and r 0.5 give 0.75 ×
                // zhenFu. A zero-length line skips the falloff, which avoids dividing by zero.
                float amp = hand.isReduct && length > 0 ? hand.zhenFu * (1 - r / length) : hand.zhenFu;
                d[hand.handDict] += amp * Mathf.Sin(2 * Mathf.PI * frequency * t);
            }
            return d;
        }

        // 线上坐标 s 处（截面中心）的当前世界位置
        private Vector3 PointAt(float s)
        {
            Vector3 center = restCenter;
            // The section centre keeps the rest centre's off-axis coordinates and takes s on the
            // axis. It then adds the same displacement the mesh gets before converting to world
            // space.
            center[axis] = s;
            return transform.TransformPoint(center + Displacement(s));
        }
    }
}
