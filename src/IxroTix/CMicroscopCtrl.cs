/*
 * Attaches one MicroscopeCtrl component to an object, or to a child reached by Transform.Find, and
 * forwards view settings to it: blur, brightness, mask mode, time and switch, magnification and
 * offset. If the target is missing or already carries a MicroscopeCtrl, the constructor leaves the
 * field null, every later method does nothing, and GetID reports int.MinValue. InitMicroscope is
 * separate from construction, so callers trigger initialisation themselves.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CMicroscopeCtrl
    {
        private MicroscopeCtrl microscope;

        public CMicroscopeCtrl(GameObject obj, string path)
        {
            // Transform.Find, not FindUtility, resolves path here, relative to obj's own
            // transform, and only when a path is given.
            Transform tran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                //创建microscope组件
                if (CheckInitToBUG(obj.transform))
                {
                    // Leaves microscope null when obj already has a MicroscopeCtrl, so the
                    // existing component is neither wrapped nor replaced.
                    return;
                }

                microscope = obj.AddComponent<MicroscopeCtrl>();
            }
            else
            {
                //创建microscope组件
                if (CheckInitToBUG(tran))
                {
                    // This check covers both a path that Find could not resolve and a child that
                    // already has the component.
                    return;
                }

                microscope = tran.gameObject.AddComponent<MicroscopeCtrl>();
            }
        }

        public int GetID()
        {
            if (microscope == null)
            {
                // int.MinValue marks a wrapper whose component was never created.
                return int.MinValue;
            }
            else
            {
                return microscope.GetInstanceID();
            }
        }

        /// <summary>
        /// 初始化显微镜控制脚本
        /// </summary>
        public void InitMicroscope()
        {
            if (microscope != null)
            {
                microscope.InitMicroscope();
            }
        }

        /// <summary>
        /// 设置显微镜视角界面搭载物体路径
        /// </summary>
        public void SetMicroscopeEffect(string subpath)
        {
            if (microscope != null)
            {
                microscope.SetMicroscopeEffect(subpath);
            }
        }

        /// <summary>
        /// 停止显微镜视角界面
        /// </summary>
        public void RemoveMicroscopeEffect()
        {
            if (microscope != null)
            {
                microscope.RemoveMicroscopeEffect();
            }
        }

        /// <summary>
        /// 调整显微镜视角模糊值
        /// </summary>
        public void AdjustBlurSize(int valus)
        {
            if (microscope != null)
            {
                microscope.AdjustBlurSize(valus);
            }
        }

        /// <summary>
        /// 调整显微镜视角细胞颜色,背景颜色
        /// </summary>
        public void AdjustBrightness(Color bgColor, Color cellColor)
        {
            if (microscope != null)
            {
                microscope.AdjustBrightness(bgColor, cellColor);
            }
        }

        /// <summary>
        /// 调整显微镜遮罩模式
        /// </summary>
        public void AdjustLocusMode(int mode)
        {
            if (microscope != null)
            {
                microscope.AdjustLocusMode(mode);
            }
        }

        /// <summary>
        /// 调整显微镜遮罩持续时间
        /// </summary>
        public void AdjustLocusTime(float time)
        {
            if (microscope != null)
            {
                microscope.AdjustLocusTime(time);
            }
        }

        /// <summary>
        /// 调整显微镜倍数
        /// </summary>
        public void AdjustMicroscopeMultiple(float multiple)
        {
            if (microscope != null)
            {
                microscope.AdjustMicroscopeMultiple(multiple);
            }
        }

        /// <summary>
        /// 调整显微镜遮罩位置
        /// </summary>
        public void AdjustViewOffect(Vector4 offect)
        {
            if (microscope != null)
            {
                microscope.AdjustViewOffect(offect);
            }
        }

        /// <summary>
        /// 开启关闭遮罩
        /// </summary>
        public void AdjustLocusSwitch(bool open)
        {
            if (microscope != null)
            {
                microscope.AdjustLocusSwitch(open);
            }
        }

        /// <summary>
        /// Returns true when creation must be skipped, because the transform is null or already
        /// holds a MicroscopeCtrl; false means a new component may be added.
        /// </summary>
        private bool CheckInitToBUG(Transform tran)
        {
            if (tran == null)
            {
                return true;
            }

            if (tran.GetComponent<MicroscopeCtrl>() != null)
            {
                return true;
            }

            return false;
        }
    }
}
