/*
 * Wraps one AdsorbEffectManager, created in the constructor, and forwards effect creation,
 * disposal, visibility, parenting and scale calls to it. Effects are addressed by the int ID that
 * CreateEffect returns.
 */
using VLabGeneralAbility;
using VLabGeneralAbility.Adsorb;
using UnityEngine;

namespace IxroTix
{
    public class CGhostTrack
    {
        private AdsorbEffectManager aem;

        public CGhostTrack()
        {
            aem = new AdsorbEffectManager();
        }

        /// <summary>
        /// The parent is obj's child at _path, falling back to obj itself when that child is not
        /// found. The default _rimColor has all components zero, and the default _wPos is the
        /// origin.
        /// </summary>
        public int CreateEffect(string name, GameObject obj, string _path, bool _usePos = false, Vector3 _wPos = new Vector3(), Color _rimColor = new Color(), string _layer = "", int matIndex = 0)
        {
            Transform _parentTran = obj.transform.Find(_path);
            GameObject _parentObj = _parentTran != null ? _parentTran.gameObject : null;
            if (_parentObj == null)
            {
                _parentObj = obj;
            }
            return aem.CreateGhostShadow(name, obj, _parentObj, _usePos, _wPos, _rimColor, _layer, matIndex);
        }

        public void DisposeAllEffect()
        {
            aem.DisposeAllEffect();
        }

        public void DisposeEffect(int _id)
        {
            aem.DisposeEffect(_id);
        }

        /// <summary>
        /// Always returns -1.
        /// </summary>
        public int GetID()
        {
            return -1;
        }

        public void SetParentObj(int _id, GameObject obj, string path)
        {
            aem.SetParentObj(_id, obj, path);
        }

        public void HideEffect(int _id)
        {
            aem.HideEffect(_id);
        }

        public void ShowEffect(int _id)
        {
            aem.ShowEffect(_id);
        }

        public void SetAllScale(Vector3 size)
        {
            aem.SetAllScale(size);
        }
    }
}
