/*
 * Loads an indicator-line prefab from Resources and clones it under a root or a child transform.
 * It then attaches an IndicatorLine component to the clone. SetSettings and SetParams turn the
 * integer codes callers pass into the component's Direction, UnitType and ObjType enums. The
 * remaining methods forward points, rotation, visibility and disposal to that same instance, so
 * the constructor must run before any of them.
 */
using UnityEngine;
using VLabGeneralAbility.IndicatorLine;

namespace IxroTix
{
    class CIndicatorLine
    {
        IndicatorLine _obj;
        public CIndicatorLine(GameObject rootObject, string path)
        {
            // With a null or empty path, the prefab is parented directly to the root.
            Transform obj = rootObject.transform;
            if (!string.IsNullOrEmpty(path))
            {
                // Transform.Find resolves path relative to the root and looks only among its
                // descendants.
                obj = rootObject.transform.Find(path);
            }
            // The clone is placed at the target's world position with no rotation and parented to
            // it, so it follows that transform. The component is added to the clone, not to the
            // prefab asset.
            _obj = (GameObject.Instantiate(Resources.Load("UI/Items/IndicatorLine"), obj.position, Quaternion.identity, obj) as GameObject).AddComponent<IndicatorLine>();
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        /// <summary>
        /// 设置指示线段信息
        /// </summary>
        /// <param name="_dir">方向：0X轴，1Z轴</param>
        /// <param name="_origin">始点坐标</param>
        /// <param name="_terminus">终点坐标</param>
        /// <param name="_rot"></param>
        /// <param name="_t">单位：0米，1毫米，2厘米</param>
        /// <param name="_lookatcam">是否朝向相机</param>
        public void SetSettings(int _dir, Vector3 _origin, Vector3 _terminus, Vector3 _rot, int _t=2, bool _lookatcam = false)
        {
            // Only 1 selects Z, and every other value maps to X; for example, 0, 2 and -1 all give
            // X.
            IndicatorLine.Direction _d = IndicatorLine.Direction.X;
            switch (_dir)
            {
                case 0:
                    _d = IndicatorLine.Direction.X;
                    break;
                case 1:
                    _d = IndicatorLine.Direction.Z;
                    break;
                default:
                    _d = IndicatorLine.Direction.X;
                    break;
            }

            // 0 gives Meter and 1 gives MiliMeter, and 2 or any other value falls to CentiMeter;
            // for example, _t = 5 yields CentiMeter.
            IndicatorLine.UnitType _ut = IndicatorLine.UnitType.CentiMeter;
            switch (_t)
            {
                case 0:
                    _ut = IndicatorLine.UnitType.Meter;
                    break;
                case 1:
                    _ut = IndicatorLine.UnitType.MiliMeter;
                    break;
                case 2:
                default:
                    _ut = IndicatorLine.UnitType.CentiMeter;
                    break;
            }

            // The mapped enums go to the component together with the unchanged vectors and a fixed
            // true as the last argument.
            _obj.SetSettings(_d, _origin, _terminus, _rot, _ut, _lookatcam, true);
        }

        /// <summary>
        /// 设置起点
        /// </summary>
        /// <param name="_origin"></param>
        public void SetOrigin(Vector3 _origin)
        {
            _obj.SetOrigin(_origin);
        }

        /// <summary>
        /// 设置终点
        /// </summary>
        /// <param name="_terminus"></param>
        public void SetTerminus(Vector3 _terminus)
        {
            _obj.SetTerminus(_terminus);
        }

        /// <summary>
        /// 设置角度
        /// </summary>
        /// <param name="_r"></param>
        public void SetRotation(Vector3 _r)
        {
            _obj.SetRotation(_r);
        }

        /// <summary>
        /// 隐藏显示
        /// </summary>
        /// <param name="_t"></param>
        public void SetActive(bool _t)
        {
            // This toggles the entire cloned prefab GameObject, not just the component.
            _obj.gameObject.SetActive(_t);
        }

        public void DisposeObject()
        {
            _obj.DisposeObject();
        }

        /// <summary>
        /// 设置线条颜色
        /// </summary>
        /// <param name="_t">0黑细直线，1黑细虚线，2红粗虚线，3黑粗直线，4黑粗虚线，5方框线</param>
        /// <param name="_c"></param>
        /// <param name="_size"></param>
        public void SetParams(int _t, Color _c, Vector2 _size)
        {
            // Codes outside 0–5 keep this default, so 7 or -1 draw the same as 0.
            IndicatorLine.ObjType _ht = IndicatorLine.ObjType.BLACK_NORMAL_LINE;
            switch (_t)
            {
                case 0:
                    _ht = IndicatorLine.ObjType.BLACK_NORMAL_LINE;
                    break;
                case 1:
                    _ht = IndicatorLine.ObjType.BLACK_NORMAL_DASHLINE;
                    break;
                case 2:
                    _ht = IndicatorLine.ObjType.RED_THICK_DASHLINE;
                    break;
                case 3:
                    _ht = IndicatorLine.ObjType.BLACK_THICK_LINE;
                    break;
                case 4:
                    _ht = IndicatorLine.ObjType.BLACK_THICK_DASHELINE;
                    break;
                case 5:
                    _ht = IndicatorLine.ObjType.LINE_BOX;
                    break;
            }
            // Colour and size are passed on unchanged; only the type code is translated.
            _obj.SetParams(_ht, _c, _size);
        }
    }
}
