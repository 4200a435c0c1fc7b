/*
 * Wraps one light component (laser, single-colour or white) on a Unity transform. The constructor
 * picks the target transform, reuses a component of the requested kind or adds one, and keeps it
 * in baseLit. Each kind-specific Init method forwards only when baseLit is of that kind and
 * otherwise returns false. The shared calls (on/off, pause, ray, detection) forward to baseLit
 * whatever its kind and skip when it is null. GetID returns the component's instance ID, or -1
 * without one.
 */
using UnityEngine;
using VLabGeneralAbility.LitComp;

namespace IxroTix
{
    class CVLabLitComp
    {
        /// <summary>
        /// The single component chosen in the constructor; every other member reads it, and its
        /// runtime type decides which Init method can succeed.
        /// </summary>
        private BaseLit baseLit = null;

        /// <summary>
        /// 传入目前减少的类型
        /// 0.激光
        /// 1.单色光
        /// 2.白光
        /// 其他.激光
        /// </summary>
        /// <param name="_type"></param>
        public CVLabLitComp(int _type, Transform _tran, string _path)
        {
            // A non-empty path replaces _tran with the child it names, so the component is
            // attached to that child; a null or empty path keeps _tran itself.
            if (!string.IsNullOrEmpty(_path)) { _tran = VLabGeneralAbility.FindUtility.FindChild(_tran, _path); }


            // Only 1 and 2 are special; 0 and every other value, such as -1 or 7, fall to the
            // default branch and produce a LaserLit.
            switch (_type)
            {
                //单色光
                case 1:
                    // GetComponent comes first so that constructing again on the same object
                    // reuses the existing component instead of stacking another one; AddComponent
                    // runs only when none is found.
                    baseLit = _tran.GetComponent<SingleColorLit>();
                    if (baseLit == null) baseLit = _tran.gameObject.AddComponent<SingleColorLit>();
                    break;
                //白色光
                case 2:
                    baseLit = _tran.GetComponent<WhiteLit>();
                    if (baseLit == null) baseLit = _tran.gameObject.AddComponent<WhiteLit>();
                    break;
                //激光
                case 0:
                default:
                    baseLit = _tran.GetComponent<LaserLit>();
                    if (baseLit == null) baseLit = _tran.gameObject.AddComponent<LaserLit>();
                    break;
            }
        }

        /// <summary>
        /// 单色光参数设置
        /// </summary>
        /// <param name="_colorType"></param>
        /// <param name="_initialWidth"></param>
        /// <param name="_deltaWidth"></param>
        /// <param name="_detectLayer"></param>
        /// <param name="_internalUpdate"></param>
        /// <returns></returns>
        public bool SingleColorLitInit(int _colorType, float _initialWidth = 0.025f, float _deltaWidth = 0.01f,
                                        string _detectLayer = "", bool _internalUpdate = true)
        {
            // A laser or white light fails this type check and returns false without being
            // touched.
            if (baseLit != null && baseLit is SingleColorLit)
            {
                // White is also the fallback for codes outside 0 to 9, so -1 or 12 behave the same
                // as 0.
                LitUtils.LitColorType lt = LitUtils.LitColorType.White;
                switch (_colorType)
                {
                    case 0:
                        lt = LitUtils.LitColorType.White;
                        break;
                    case 1:
                        lt = LitUtils.LitColorType.Blue;
                        break;
                    case 2:
                        lt = LitUtils.LitColorType.Green;
                        break;
                    case 3:
                        lt = LitUtils.LitColorType.Orange;
                        break;
                    case 4:
                        lt = LitUtils.LitColorType.Purple;
                        break;
                    case 5:
                        lt = LitUtils.LitColorType.Red;
                        break;
                    case 6:
                        lt = LitUtils.LitColorType.Yellow;
                        break;
                    case 7:
                        lt = LitUtils.LitColorType.Violet;
                        break;
                    case 8:
                        lt = LitUtils.LitColorType.Gray;
                        break;
                    case 9:
                        lt = LitUtils.LitColorType.Cyan;
                        break;
                }
                // The result is exactly what SingleColorLit.Init reports; the widths arrive as
                // given by the caller.
                return (baseLit as SingleColorLit).Init(lt, _initialWidth, _deltaWidth, _detectLayer, _internalUpdate);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The colour parameters default to default(Color), with all four channels zero, and are
        /// forwarded unchanged; like the other Init methods, this one returns false unless baseLit
        /// is a LaserLit.
        /// </summary>
        public bool LaserLitInit(Color _laser = default, Color _normal = default, Color _angle = default,
                                float _incidentR = 0.15f, float _reflectR = 0.1f, float _refractR = 0.15f,
                                string _detectLayer = "", bool _internalUpdate = true, float _normalLineLengthParam = 1f)
        {
            if (baseLit != null && baseLit is LaserLit)
            {
                return (baseLit as LaserLit).Init(_laser, _normal, _angle, _incidentR, _reflectR, _refractR, _detectLayer, _internalUpdate, _normalLineLengthParam);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 设置激光线宽
        /// </summary>
        /// <param name="_w1"></param>
        /// <param name="_w2"></param>
        /// <param name="_w3"></param>
        /// <returns></returns>
        public bool SetLineWidth(float _w1 = 0.025f, float _w2 = 0.02f, float _w3 = 0.015f)
        {
            // Only lasers take three widths; single-colour and white lights return false here.
            if (baseLit == null || !(baseLit is LaserLit)) return false;

            return (baseLit as LaserLit).SetLineWidth(_w1, _w2, _w3);
        }
        public void SetOnOff(bool _b)
        {
            // Unlike the Init methods, this one and Pause apply to every kind of light.
            if (baseLit == null) return;
            baseLit.SetOnOff(_b);
        }
        public void Pause(bool _t)
        {
            if (baseLit == null) return;
            baseLit.Pause(_t);
        }

        /// <summary>
        /// 白色光参数设置
        /// </summary>
        /// <param name="_initialWidth"></param>
        /// <param name="_deltaWidth"></param>
        /// <param name="_detectLayer"></param>
        /// <param name="_internalUpdate"></param>
        /// <returns></returns>
        public bool WhiteLitInit(float _initialWidth = 0.025f, float _deltaWidth = 0.01f,
                                string _detectLayer = "", bool _internalUpdate = true)
        {
            if (baseLit != null && baseLit is WhiteLit)
            {
                return (baseLit as WhiteLit).Init(_initialWidth, _deltaWidth, _detectLayer, _internalUpdate);
            }
            else
            {
                return false;
            }
        }
        public int GetID()
        {
            // The -1 result for a missing component is what Action_VLabLitComp stores as its
            // dictionary key in that case.
            return baseLit != null ? baseLit.GetInstanceID() : -1;
        }

        public bool SetLitRay(Vector3 sPos, Vector3 ePos)
        {
            // True means only that the call was forwarded; SetLitRay on the component returns
            // nothing to check.
            if (baseLit == null) return false;
            baseLit.SetLitRay(sPos, ePos);
            return true;
        }

        public void LitDetectMethod()
        {
            if (baseLit == null) return;
            baseLit.LitDetectMethod();
        }
        public void SetDetectFrequency(int _df)
        {
            if (baseLit == null) return;
            baseLit.SetDetectFrequency(_df);
        }


    }
}
