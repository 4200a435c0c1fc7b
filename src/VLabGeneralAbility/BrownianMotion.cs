/*
 * Moves a particle object in a random walk inside this object's local unit cube and draws its
 * path. Update adds a random step each frame and clamps the result to the cube. Every 0.2 s it
 * records the position and places a stretched copy of the guide line object between the last two
 * points. RemoveBrownMotion destroys those copies and this component.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 布朗运动：粒子在容器（本地单位立方体）内随机游走，每隔一段时间记录位置，用引导线的拉伸副本连成轨迹
    /// </summary>
    public class BrownianMotion : MonoBehaviour
    {
        // 每帧各轴最大步长（容器本地单位）、记录间隔（秒）
        private const float Step = 0.02f;
        private const float RecordInterval = 0.2f;

        private GameObject _brownianObj;
        private GameObject _lineObj;
        private readonly List<Vector3> _points = new List<Vector3>();
        private readonly List<GameObject> _segments = new List<GameObject>();
        private float _timer;

        public void InitBrownianMotion(GameObject brownianObj, GameObject lineObj)
        {
            _brownianObj = brownianObj;
            _lineObj = lineObj;
            // The first track point is the start position, so the first segment begins there.
            _points.Add(brownianObj.transform.position);
        }

        private void Update()
        {
            if (_brownianObj == null)
                return;
            Vector3 p = transform.InverseTransformPoint(_brownianObj.transform.position);
            p += new Vector3(Random.Range(-Step, Step), Random.Range(-Step, Step), Random.Range(-Step, Step));
            // ±0.5 on each axis is the cube centred on this object's origin. Steps are taken per
            // frame, so the walk moves faster at higher frame rates.
            p = new Vector3(Mathf.Clamp(p.x, -0.5f, 0.5f), Mathf.Clamp(p.y, -0.5f, 0.5f), Mathf.Clamp(p.z, -0.5f, 0.5f));
            _brownianObj.transform.position = transform.TransformPoint(p);

            _timer += Time.deltaTime;
            if (_timer < RecordInterval)
                return;
            // Subtracting keeps the overshoot, so records stay 0.2 s apart on average.
            _timer -= RecordInterval;
            Vector3 from = _points[_points.Count - 1], to = _brownianObj.transform.position;
            _points.Add(to);
            // 引导线副本：放在两点中间，z 轴沿线段拉伸到线段长度
            GameObject seg = Instantiate(_lineObj);
            // The guide can be an inactive template; the copy is always shown.
            seg.SetActive(true);
            seg.transform.position = (from + to) / 2;
            seg.transform.rotation = Quaternion.FromToRotation(Vector3.forward, to - from);
            Vector3 s = _lineObj.transform.lossyScale;
            // The copy has no parent, so its local scale is its world scale: the guide's world x
            // and y, and the segment length on z.
            seg.transform.localScale = new Vector3(s.x, s.y, (to - from).magnitude);
            _segments.Add(seg);
        }

        public void RemoveBrownMotion()
        {
            foreach (var seg in _segments)
                Destroy(seg);
            _segments.Clear();
            Destroy(this);
        }
    }
}
