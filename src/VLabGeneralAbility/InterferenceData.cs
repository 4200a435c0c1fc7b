/*
 * Simulates a ripple tank as a 128×128 height grid stepped by a damped wave equation, and shows
 * the heights as a grey texture on this object's renderer. Init ties the surface to the generator
 * transform that later setters and the cell mask read. The setters change sources, width or wall
 * mode and clear the cached mask, which Cells rebuilds on the next step. Each frame Update runs
 * Iterate iterSpeed times and then refreshes the texture.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 发波水槽（水波干涉）：水面上 128×128 的高度网格，每帧按阻尼离散波动方程迭代 iterSpeed 步。
    /// 水面为本物体局部 XZ 平面上的单位正方形，坐标 (x, y) ∈ [0,1]。
    /// 点波源模式：count 个波源沿发波器（x 方向）相距 interval，各在半径 width 的圆内按 A·sin(ωt) 振动。
    /// 挡板模式：发波器所在行整行振动（平面波），y = 0.5 处一道挡板，开 count 个宽 2·width 的缝（缝心即波源位置）。
    /// </summary>
    public class InterferenceData : MonoBehaviour
    {
        private const int N = 128;
        private const float Courant = 0.25f;          // (c·dt/dx)²
        private const float Damping = 0.995f;
        private const float Amplitude = 1;
        /// <summary>
        /// With one step per frame a wave cycle takes 20 frames; an iterSpeed of 2 halves that to
        /// 10 frames.
        /// </summary>
        private const float Omega = 2 * Mathf.PI / 20; // 每步的角频率：20 步一个周期
        private const float WallY = 0.5f;

        /// <summary>
        /// Three grids are rotated by Iterate: the current heights, the previous step, and scratch
        /// space for the next step. The index is row * N + column, with the row taken from y.
        /// </summary>
        private float[] _h = new float[N * N];
        private float[] _prev = new float[N * N];
        private float[] _next = new float[N * N];
        private readonly List<Vector2> _sources = new List<Vector2>();
        private Transform _generator;
        private Texture2D _texture;
        private float _width = 0.02f;
        private int _iterSpeed = 1;
        private bool _isWall;
        private int _step;
        private sbyte[] _cells;

        public void Init(Transform waveGenerator)
        {
            _generator = waveGenerator;
            _sources.Add(GeneratorUV());
            Renderer r = GetComponent<Renderer>();
            if (r != null)
            {
                _texture = new Texture2D(N, N);
                r.material.mainTexture = _texture;
            }
        }

        public void SetSourceWidth(float width)
        {
            _width = width;
            _cells = null;
        }

        public void SetSourceCount(int count, bool isWall, float interval)
        {
            Vector2 g = GeneratorUV();
            _isWall = isWall;
            _cells = null;
            _sources.Clear();
            for (int k = 0; k < count; k++)
                _sources.Add(new Vector2(g.x + (k - (count - 1) / 2f) * interval, isWall ? WallY : g.y));
        }

        public void SetIterSpeed(int speed)
        {
            _iterSpeed = speed;
        }

        public void SetSourcePosition(int index, float x, float y)
        {
            _sources[index] = new Vector2(x, y);
            _cells = null;
            if (_isWall)
                return;
            // In point-source mode the generator moves to the mean of the sources. Sources at
            // (0.4, 0.3) and (0.6, 0.3) put it at local (0, 0, -0.2).
            Vector2 mean = Vector2.zero;
            foreach (Vector2 s in _sources)
                mean += s / _sources.Count;
            _generator.position = transform.TransformPoint(new Vector3(mean.x - 0.5f, 0, mean.y - 0.5f));
        }

        /// <summary>水面 (x, y) 处的高度（双线性插值）</summary>
        public float GetHeight(float x, float y)
        {
            // Cell centres lie at (index + 0.5) / N, hence the half-cell shift. For example, x =
            // 0.5 gives gx = 63.5, which blends cells 63 and 64 equally.
            float gx = Mathf.Clamp(x * N - 0.5f, 0, N - 1), gy = Mathf.Clamp(y * N - 0.5f, 0, N - 1);
            // Capping the index at N - 2 keeps i + 1 and j + 1 inside the grid. For example, x = 1
            // gives i = 126 with fx = 1, so only the last cell counts.
            int i = Math.Min((int)gx, N - 2), j = Math.Min((int)gy, N - 2);
            float fx = gx - i, fy = gy - j;
            float a = _h[j * N + i] * (1 - fx) + _h[j * N + i + 1] * fx;
            float b = _h[(j + 1) * N + i] * (1 - fx) + _h[(j + 1) * N + i + 1] * fx;
            return a * (1 - fy) + b * fy;
        }

        private void Update()
        {
            for (int s = 0; s < _iterSpeed; s++)
                Iterate();
            if (_texture == null)
                return;
            var pixels = new Color[N * N];
            for (int k = 0; k < pixels.Length; k++)
            {
                // A height of -1 maps to black, 0 to mid grey and +1 to white; larger magnitudes
                // are clipped.
                float c = Mathf.Clamp01(0.5f + 0.5f * _h[k] / Amplitude);
                pixels[k] = new Color(c, c, c, 1);
            }
            _texture.SetPixels(pixels);
            _texture.Apply();
        }

        private void Iterate()
        {
            for (int j = 1; j < N - 1; j++)
            {
                for (int i = 1; i < N - 1; i++)
                {
                    int k = j * N + i;
                    float lap = _h[k - 1] + _h[k + 1] + _h[k - N] + _h[k + N] - 4 * _h[k];
                    // Leapfrog update: twice the current height minus the previous one, plus the
                    // Courant-scaled Laplacian, then reduced by 0.5 % per step. The outer ring of
                    // cells is not computed here.
                    _next[k] = (2 * _h[k] - _prev[k] + Courant * lap) * Damping;
                }
            }
            _step++;
            float drive = Amplitude * Mathf.Sin(Omega * _step);
            sbyte[] cells = Cells();
            // Driven cells take the sine value and wall cells are held at zero, overriding the
            // stencil result.
            for (int k = 0; k < cells.Length; k++)
            {
                if (cells[k] != 0)
                    _next[k] = cells[k] > 0 ? drive : 0;
            }
            // The old previous grid becomes the scratch grid, so no array is allocated per step.
            float[] t = _prev;
            _prev = _h;
            _h = _next;
            _next = t;
        }

        // 每格的角色：1 振动（波源/发波条），-1 挡板，0 水；设置改变后重算
        private sbyte[] Cells()
        {
            if (_cells != null)
                return _cells;
            _cells = new sbyte[N * N];
            int wallRow = Row(WallY), barRow = Row(GeneratorUV().y);
            for (int i = 0; i < N; i++)
            {
                float u = (i + 0.5f) / N;
                for (int j = 0; j < N; j++)
                {
                    float v = (j + 0.5f) / N;
                    // Wall mode drives the whole generator row as a plane wave and blocks the wall
                    // row (row 64) outside the slits. Point-source mode drives only the cells near
                    // a source.
                    if (_isWall && j == barRow)
                        _cells[j * N + i] = 1;
                    else if (_isWall && j == wallRow && !InSlit(u))
                        _cells[j * N + i] = -1;
                    else if (!_isWall && InSource(i, j, u, v))
                        _cells[j * N + i] = 1;
                }
            }
            return _cells;
        }

        private bool InSource(int i, int j, float u, float v)
        {
            foreach (Vector2 s in _sources)
            {
                // The second test marks the cell that holds the source centre, so a width below
                // half a cell (1/256) still drives one cell.
                if (Vector2.Distance(new Vector2(u, v), s) <= _width || (Row(s.x) == i && Row(s.y) == j))
                    return true;
            }
            return false;
        }

        private bool InSlit(float u)
        {
            foreach (Vector2 s in _sources)
            {
                // Each slit spans 2 * width around a source's x. A width of 0.02 opens about five
                // columns, because 0.04 * 128 = 5.12.
                if (Math.Abs(u - s.x) <= _width)
                    return true;
            }
            return false;
        }

        private static int Row(float t)
        {
            return Mathf.Clamp((int)(t * N), 0, N - 1);
        }

        // 发波器在水面上的坐标
        private Vector2 GeneratorUV()
        {
            Vector3 p = transform.InverseTransformPoint(_generator.position);
            // The 0.5 shift maps the unit square centred on the object to [0,1]; a generator off
            // the surface is clamped to the nearest edge.
            return new Vector2(Mathf.Clamp01(p.x + 0.5f), Mathf.Clamp01(p.z + 0.5f));
        }
    }
}
