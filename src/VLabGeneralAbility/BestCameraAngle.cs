/*
 * Moves the main camera to stand distance units behind a target along the target's forward axis,
 * facing the same way, and puts it back later. If Enter is called twice before Exit, the second
 * call saves the best-angle pose, so Exit returns there.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 最佳观察角度：主摄像机移到观察点前方 distance 处、沿其朝向看向它；退出时回到原位姿
    /// </summary>
    public class BestCameraAngle
    {
        private Vector3 _savedPosition;
        private Quaternion _savedRotation;

        public void EnterBestAngle(Transform lookAt, Transform labElement, float distance)
        {
            Transform cam = Camera.main.transform;
            _savedPosition = cam.position;
            _savedRotation = cam.rotation;
            // Example: a target at the origin facing +z with distance 3 puts the camera at (0, 0,
            // -3).
            cam.position = lookAt.position - lookAt.forward * distance;
            cam.rotation = lookAt.rotation;
        }

        public void ExitBestAngle()
        {
            Transform cam = Camera.main.transform;
            cam.position = _savedPosition;
            cam.rotation = _savedRotation;
        }
    }
}
