/*
 * Records the path of a target child as a line. InitPath resolves the target and a hidden
 * template. After that, each frame while drawing adds the target's current world position as a new
 * LineRenderer vertex, and SetCurrentActive places a visible copy of the template at that
 * position. StopDrawTrack only pauses and keeps the existing points. CleanTrack removes both the
 * vertices and every copy made so far.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 轨迹绘制：开始后每帧把被跟踪物体的世界坐标追加到自己的 LineRenderer；色块模板克隆到当前位置
    /// </summary>
    public class PathTrackCtrl : MonoBehaviour
    {
        private Transform _target;
        private GameObject _template;
        private LineRenderer _line;
        private bool _drawing;
        private readonly List<GameObject> _clones = new List<GameObject>();

        void Awake()
        {
            // The line sits on its own child created here, so it already exists before InitPath
            // runs and can be styled by SetLineWidth at any time.
            _line = new GameObject("PathTrackLine").AddComponent<LineRenderer>();
            _line.transform.SetParent(transform, false);
            _line.positionCount = 0;
        }

        public void InitPath(string path, string clonePath)
        {
            _target = FindUtility.FindChild(transform, path);
            _template = FindUtility.FindChildGameObject(transform, clonePath);
            // The template itself stays hidden; only the copies made by SetCurrentActive are
            // shown.
            _template.SetActive(false);
        }

        public void StartDrawTrack()
        {
            _drawing = true;
        }

        public void StopDrawTrack()
        {
            _drawing = false;
        }

        public void CleanTrack()
        {
            _line.positionCount = 0;
            foreach (GameObject clone in _clones)
                Destroy(clone);
            _clones.Clear();
        }

        public void SetCurrentActive()
        {
            // Copies share the template's parent, so they sit beside it in the hierarchy, and
            // CleanTrack can later destroy them from the list.
            GameObject clone = Instantiate(_template, _template.transform.parent);
            clone.transform.position = _target.position;
            clone.SetActive(true);
            _clones.Add(clone);
        }

        public void SetLineWidth(float value)
        {
            _line.startWidth = value;
            _line.endWidth = value;
        }

        void Update()
        {
            if (!_drawing)
                return;
            // One vertex is added per frame, so the spacing of points along the track follows the
            // frame rate.
            _line.positionCount++;
            _line.SetPosition(_line.positionCount - 1, _target.position);
        }
    }
}
