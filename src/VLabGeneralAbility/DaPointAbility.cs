/*
 * Stamps timer marks. Between PlayDaPoint and StopDaPoint, Update adds up elapsed time and fires
 * one raycast per period of 1/rat, keeping an exact count even when one frame spans several
 * periods. Each hit creates an empty GameObject at the hit point, parented to the struck
 * collider's transform and kept in a list, so RecyclePoint can destroy them all. Init must set a
 * positive rat before anything is stamped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 打点计时器：打点时每 1/rat 秒从 pos 沿 direction（挂载物体即振针的局部坐标）发一条至多 checkDistance 长的射线，
    /// 打中处放一个点，点挂在被打中的物体（纸带）下随它移动。pointBeginValue、pointEndValue、action 只记录。
    /// </summary>
    public class DaPointAbility : MonoBehaviour
    {
        private float rat;
        private float pointBeginValue, pointEndValue;
        private int action;
        private float checkDistance = 0.1f;
        private Vector3 pos, direction;
        private bool playing;
        private float timer;
        private Action onBegin, onEnd;
        private readonly List<GameObject> points = new List<GameObject>();

        public void Init(float rat, float pointBeginValue, float pointEndValue, int action)
        {
            this.rat = rat;
            this.pointBeginValue = pointBeginValue;
            this.pointEndValue = pointEndValue;
            this.action = action;
        }

        public void PlayDaPoint(Vector3 pos, Vector3 direction)
        {
            this.pos = pos;
            this.direction = direction;
            // Resetting the timer means the first mark comes one full period after starting.
            timer = 0;
            playing = true;
            onBegin?.Invoke();
        }

        public void StopDaPoint()
        {
            playing = false;
            onEnd?.Invoke();
        }

        public void RecyclePoint()
        {
            foreach (GameObject point in points)
                Destroy(point);
            points.Clear();
        }

        public void SetBegintCallBack(Action action)
        {
            onBegin = action;
        }

        public void SetEndCallBack(Action action)
        {
            onEnd = action;
        }

        public void SetCheckDistance(float distance)
        {
            checkDistance = distance;
        }

        private void Update()
        {
            // A zero or negative rate would give an infinite or negative period, so nothing is
            // stamped.
            if (!playing || rat <= 0)
                return;
            timer += Time.deltaTime;
            // 留一点余量，免得浮点累加差一丝就少打一个点
            while (timer >= 1 / rat - 1e-6f)
            {
                // Subtracting the period instead of zeroing the timer keeps the leftover time; at
                // rat = 50 and a 0.05 s frame, two marks are made and 0.01 s carries over.
                timer -= 1 / rat;
                Dot();
            }
        }

        private void Dot()
        {
            // pos and direction are in this object's local space, so the ray follows the object as
            // it moves; checkDistance limits the ray length and is 0.1 by default.
            if (!Physics.Raycast(transform.TransformPoint(pos), transform.rotation * direction, out RaycastHit hit, checkDistance))
                return;
            GameObject point = new GameObject("DaPoint");
            point.transform.position = hit.point;
            // Keeping the world position holds the mark at the hit point while making it move with
            // the struck object.
            point.transform.SetParent(hit.collider.transform, true);
            points.Add(point);
        }
    }
}
