/*
 * Hosts an ElectricLineCtrl component on a GameObject or on a descendant. Drawing, show/hide,
 * distance and projection-ray requests are forwarded to it. The constructor adds the component
 * only after CheckPath confirms the host exists and does not already carry one, so it never adds a
 * second one. Every later method first checks that the component was created. Most of them log an
 * error and return, the two callback setters return without logging, and GetID returns
 * int.MinValue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CElectricLineCtrl
    {
        /// <summary>
        /// 电场类
        /// </summary>
        ElectricLineCtrl electric;

        public CElectricLineCtrl(GameObject obj, string path)
        {
            // Find runs only for a non-empty path. A path that matches nothing leaves tran null,
            // which CheckPath then logs and rejects.
            var tran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (!CheckPath(obj.transform))
                {
                    return;
                }
                electric = obj.AddComponent<ElectricLineCtrl>();
            }
            else
            {
                if (!CheckPath(tran))
                {
                    return;
                }
                electric = tran.gameObject.AddComponent<ElectricLineCtrl>();
            }
        }

        /// <summary>
        /// Returns true when the component may be added. The transform must exist and must not
        /// already hold an ElectricLineCtrl; each rejection logs its own message.
        /// </summary>
        bool CheckPath(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null");
                return false;
            }

            if (tran.GetComponent<ElectricLineCtrl>() != null)
            {
                Debug.LogError("CElectricLineCtrl error : ElectricLineCtrl Already One");
                return false;
            }

            return true;
        }

        public int GetID()
        {
            // int.MinValue stands for "no component", since a failed constructor never created one
            // to take an ID from.
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return int.MinValue;
            }
            return electric.GetInstanceID();
        }

        /// <summary>
        /// 初始化数据并绘制
        /// </summary>
        /// <param name="data">初始点集合</param>
        /// <param name="maxPoints">最大点数</param>
        /// <param name="stepDistance">间隔</param>
        public void DrawElectrofield(List<Vector3> data, int maxPoints, float stepDistance)
        {
            // When construction failed, every drawing call is dropped with an error log; nothing
            // is queued for later.
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            electric.DrawElectrofield(data, maxPoints, stepDistance);
        }

        /// <summary>
        /// Takes the same three arguments as DrawElectrofield behind the same null guard, but calls
        /// DrawMagneticfield instead.
        /// </summary>
        public void DrawMagneticfield(List<Vector3> data, int maxPoints, float stepDistance)
        {
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            electric.DrawMagneticfield(data, maxPoints, stepDistance);
        }

        /// <summary>
        /// 特殊情况，电场类型
        /// </summary>
        /// <param name="list"></param>
        /// <param name="maxPoints"></param>
        /// <param name="stepDistance"></param>
        public void DrawElectroTouFaXie(List<Vector3> list, int maxPoints, float stepDistance)
        {
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            electric.DrawElectroTouFaXie(list, maxPoints, stepDistance);
        }

        /// <summary>
        /// 隐藏电场
        /// </summary>
        /// <param name="mode">
        /// 0 表示立即隐藏
        /// 1 表示还有一个渐变吧
        /// </param>
        public void Hide(int mode = 0)
        {
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            // mode is passed on as given. Values other than 0 and 1 are not filtered here.
            electric.Hide(mode);

        }

        /// <summary>
        /// 初始化默认值
        /// </summary>
        /// <param name="lineWidth">线宽度</param>
        /// <param name="arrowWidth">箭头宽度</param>
        public void Init(float lineWidth, float arrowWidth)
        {
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            electric.Init(lineWidth, arrowWidth);
        }

        /// <summary>
        /// 实验现象点电荷变化回调
        /// </summary>
        /// <param name="act"></param>
        public void SetOnXSDCXChange(Action<object> act)
        {
            // Unlike the other guards, the two callback setters return silently. After a failed
            // construction the callbacks stay unregistered and nothing is logged.
            if (electric == null)
            {
                return;
            }

            electric.SetOnXSDCXChange(act);
        }

        /// <summary>
        /// 实验现象磁铁处于稳定回调
        /// </summary>
        /// <param name="act"></param>
        public void SetOnXSCGXChange(Action<object> act)
        {
            if (electric == null)
            {
                return;
            }

            electric.SetOnXSCGXChange(act);
        }

        /// <summary>
        /// 设置投影射线
        /// </summary>
        /// <param name="path01">起始射线的挂接物体路径</param>
        /// <param name="path02">射线指向的目标物体</param>
        public void InitTouPiXie(string path01, string path02)
        {
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            electric.InitTouPiXie(path01, path02);
        }

        /// <summary>
        /// Overload that takes the paths as one list instead of two strings. Both overloads forward
        /// to ElectricLineCtrl.InitTouPiXie behind the same null guard.
        /// </summary>
        public void InitTouPiXie(List<string> path)
        {
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            electric.InitTouPiXie(path);
        }

        /// <summary>
        /// 停止投影算法
        /// </summary>
        public void Stop()
        {
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            electric.Stop();
        }

        /// <summary>
        /// dis is forwarded unchanged to ElectricLineCtrl.SetDistance.
        /// </summary>
        public void SetDistance(float dis)
        {

            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            electric.SetDistance(dis);
        }

        /// <summary>
        /// 显示电场
        /// </summary>
        /// <param name="mode">
        /// 0 表示立即显示
        /// 1 表示渐变显示
        /// </param>
        public void Show(int mode = 0)
        {
            if (electric == null)
            {
                Debug.LogError("CElectricLineCtrl error : tran is null ");
                return;
            }

            // Show mirrors Hide: same guard, same mode values passed through unchanged.
            electric.Show(mode);

        }


    }
}
