/*
 * Forwards material edits on a Unity renderer to a wrapped VLabGeneralAbility MaterialController
 * built from a name. Each public method follows one pattern: return early if the controller or the
 * supplied transform is null, optionally descend from that transform to a child by relative path,
 * then pass that object's Renderer (or null if it has none) on with the remaining arguments. The
 * index, property name, colour, float and vector arguments are handed on unchanged. No state is
 * kept besides the wrapped controller, so after construction the calls can come in any order.
 */
using LitJson;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// Holds one MaterialController for its whole lifetime, and every method reuses it rather than
    /// creating a controller per call.
    /// </summary>
    public class CMatCtrl
    {
        /// <summary>
        /// Set once in the constructor and never reassigned here; the null checks in each method
        /// guard the case where it is absent.
        /// </summary>
        private VLabGeneralAbility.MaterialController.MaterialController matCtrl;

        /// <summary>
        /// _name is passed straight to the MaterialController constructor and is not read again by
        /// this class.
        /// </summary>
        public CMatCtrl(string _name)
        {
            matCtrl = new VLabGeneralAbility.MaterialController.MaterialController(_name);
        }

        /// <summary>
        /// Returns the constant -1 for every instance, without consulting matCtrl.
        /// </summary>
        public int GetID()
        {
            return -1;
        }

        /// <summary>
        /// 改变物体材质，传入路径动态读取
        /// </summary>
        /// <param name="_matPath">Materials下动态读取的路径</param>
        /// <param name="_obj">挂载了渲染器的物体</param>
        /// <param name="_path">渲染器物体相对_obj的路径</param>
        public void ChangeMat(string _matPath, Transform _obj = null, string _path = null)
        {
            // _obj defaults to null, so a call that omits the transform returns here and changes
            // nothing; the transform is effectively required even though the signature makes it
            // optional.
            if (matCtrl == null || _obj == null) return;
            // A null or empty material path is ignored, so nothing reaches the controller for a
            // blank path.
            if (string.IsNullOrEmpty(_matPath)) return;

            // With a null or empty _path the renderer is taken from _obj itself; otherwise _obj is
            // replaced by whatever FindChild returns for that relative path.
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            // If the lookup yields no object, or the object has no Renderer, null is passed as the
            // renderer, so handling of that case is left to MaterialController.ChangeMat;
            // GetComponent runs twice, once to test and once to pass the result.
            matCtrl?.ChangeMat(_matPath,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变物体材质，传入路径动态读取
        /// </summary>
        /// <param name="_matPath">Materials下动态读取的路径</param>
        /// <param name="_obj">挂载了渲染器的物体</param>
        /// <param name="_path">渲染器物体相对_obj的路径</param>
        public void ChangeMat(int _index, string _matPath, Transform _obj = null, string _path = "")
        {
            // Same guards and child lookup as the overload above, with _index passed in front of
            // the path; _path defaults to "" here rather than null, which the IsNullOrEmpty check
            // treats the same way.
            if (matCtrl == null || _obj == null) return;
            if (string.IsNullOrEmpty(_matPath)) return;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);
            matCtrl?.ChangeMat(_index, _matPath,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变物体贴图，传入路径动态读取，贴图参数名默认为_MainTex
        /// </summary>
        /// <param name="_texPath">Materials下动态读取的路径</param>
        /// <param name="_obj">挂载了渲染器的物体</param>
        /// <param name="_path">渲染器物体相对_obj的路径</param>
        public void ChangeTexture(string _texPath, Transform _obj = null, string _path = "")
        {
            // It checks _texPath instead of a material path but otherwise resolves the renderer
            // exactly as ChangeMat does.
            if (matCtrl == null || _obj == null) return;
            if (string.IsNullOrEmpty(_texPath)) return;

            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            // This call has no null-conditional operator, because the matCtrl check at the top has
            // already returned when the controller is null.
            matCtrl.ChangeTexture(_texPath,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变物体贴图，传入路径动态读取，贴图参数名默认为_MainTex
        /// </summary>
        /// <param name="_texPath">Materials下动态读取的路径</param>
        /// <param name="_obj">挂载了渲染器的物体</param>
        /// <param name="_path">渲染器物体相对_obj的路径</param>
        public void ChangeTexture(int _index, string _texPath, Transform _obj = null, string _path = "")
        {
            // Adds _index before the texture path; the early returns for a null transform and an
            // empty path are unchanged.
            if (matCtrl == null || _obj == null) return;
            if (string.IsNullOrEmpty(_texPath)) return;

            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            matCtrl?.ChangeTexture(_index, _texPath,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变物体贴图，传入路径动态读取，贴图参数名默认为_MainTex
        /// </summary>
        /// <param name="_texPath">Materials下动态读取的路径</param>
        /// <param name="_obj">挂载了渲染器的物体</param>
        /// <param name="_path">渲染器物体相对_obj的路径</param>
        public void ChangeTexture(int _index, string _propertyName, string _texPath, Transform _obj = null,
            string _path = "")
        {
            // Only _texPath is validated, so a null or empty _propertyName reaches the wrapped
            // controller as given.
            if (matCtrl == null || _obj == null) return;
            if (string.IsNullOrEmpty(_texPath)) return;

            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            matCtrl?.ChangeTexture(_index, _propertyName, _texPath,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 设置贴图为空
        /// </summary>
        /// <param name="_index"></param>
        /// <param name="_obj"></param>
        /// <param name="_path"></param>
        public void SetEmptyMainTexture(int _index, Transform _obj = null, string _path = "")
        {
            // There is no path argument to validate, so only the controller, the transform and the
            // optional child lookup gate this call.
            if (matCtrl == null || _obj == null) return;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);
            matCtrl?.SetEmptyMainTexture(_index,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变MeshRender显示和隐藏
        /// </summary>
        /// <param name="_obj">挂载了渲染器的主物体</param>
        /// <param name="_path">渲染路径</param>
        public bool SetRender(Transform _obj, string _path)
        {
            // Returns false without calling the controller when matCtrl or _obj is null; otherwise
            // the result is whatever MaterialController.SetRender reports for the resolved
            // renderer, which may be null. _path has no default here, so callers must pass one,
            // with null or empty meaning _obj itself.
            if (matCtrl == null || _obj == null) return false;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            return matCtrl.SetRender(_obj != null && _obj.GetComponent<Renderer>() != null
                ? _obj.GetComponent<Renderer>()
                : null);
        }


        /// <summary>
        /// 改变材质主颜色
        /// </summary>
        /// <param name="_index">材质序号</param>
        /// <param name="_color">颜色</param>
        /// <param name="_obj">挂载渲染器物体</param>
        /// <param name="_path">相对渲染器物体对自身路径</param>
        public void SetMainColor(int _index, Color _color, Transform _obj = null, string _path = null)
        {
            // No value check is made on the colour, so any Color, transparent black included, is
            // forwarded.
            if (matCtrl == null || _obj == null) return;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            matCtrl?.SetMainColor(_index, _color,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变材质颜色
        /// </summary>
        /// <param name="_index">材质序号</param>
        /// <param name="_propertyName">属性名称</param>
        /// <param name="_color">颜色</param>
        /// <param name="_obj">挂载渲染器物体</param>
        /// <param name="_path">相对渲染器物体对自身路径</param>
        public void SetColor(int _index, string _propertyName, Color _color, Transform _obj = null, string _path = null)
        {
            // _propertyName is forwarded unchecked, together with the colour and _index.
            if (matCtrl == null || _obj == null) return;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            matCtrl.SetColor(_index, _propertyName, _color,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 修改Material中的属性值
        /// </summary>
        public void SetFloat(int _index, string _propertyName, float value, Transform _obj = null, string _path = null)
        {
            // The property name and the float are forwarded as given; no range is enforced in this
            // wrapper.
            if (matCtrl == null || _obj == null) return;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            matCtrl?.SetFloat(_index, _propertyName, value,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变材质贴图位置，贴图参数名默认为_MainTex
        /// </summary>
        /// <param name="_index">材质序号</param>
        /// <param name="_mapOffset">贴图位置偏移量</param>
        /// <param name="_obj">挂载渲染器物体</param>
        /// <param name="_path">相对渲染器物体对自身路径</param>
        public void SetMainTextureOffset(int _index, Vector2 _mapOffset, Transform _obj = null, string _path = null)
        {
            // _mapOffset is forwarded unchanged; this wrapper neither wraps nor clamps the offset.
            if (matCtrl == null || _obj == null) return;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            matCtrl?.SetMainTextureOffset(_index, _mapOffset,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变指定贴图Offset属性
        /// </summary>
        /// <param name="_index">材质序号</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="_mapOffset">贴图位置偏移量</param>
        /// <param name="_obj">挂载渲染器物体</param>
        /// <param name="_path">相对渲染器物体对自身路径</param>
        public void SetTextureOffset(int _index, string propertyName, Vector2 _mapOffset, Transform _obj = null,
            string _path = null)
        {
            // Works like SetMainTextureOffset, except that the texture property is named
            // explicitly by propertyName.
            if (matCtrl == null || _obj == null) return;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            matCtrl.SetTextureOffset(_index, propertyName, _mapOffset,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变指定贴图Scale属性
        /// </summary>
        /// <param name="_index">材质序号</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="_mapScale">贴图缩放量</param>
        /// <param name="_obj">挂载渲染器物体</param>
        /// <param name="_path">相对渲染器物体对自身路径</param>
        public void SetTextureScale(int _index, string propertyName, Vector2 _mapScale, Transform _obj = null,
            string _path = null)
        {
            // _mapScale is forwarded unchanged, so a zero or negative scale is not rejected here.
            if (matCtrl == null || _obj == null) return;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            matCtrl.SetTextureScale(_index, propertyName, _mapScale,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }

        /// <summary>
        /// 改变材质球色彩透明度
        /// </summary>
        /// <param name="_index"></param>
        /// <param name="_propertyName"></param>
        /// <param name="_a"></param>
        /// <param name="_obj"></param>
        /// <param name="_path"></param>
        public void ChangeFloat(int _index, string _propertyName, float _a, Transform _obj = null, string _path = null)
        {
            // Forwards _a under _propertyName to ChangeFloat, which is a separate call on the
            // wrapped controller from SetFloat; no range is enforced on _a here.
            if (matCtrl == null || _obj == null) return;
            if (!string.IsNullOrEmpty(_path))
                _obj = VLabGeneralAbility.FindUtility.FindChild(_obj, _path);

            matCtrl.ChangeFloat(_index, _propertyName, _a,
                _obj != null && _obj.GetComponent<Renderer>() != null ? _obj.GetComponent<Renderer>() : null);
        }
    }
}
