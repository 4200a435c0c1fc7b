/*
 * Wraps a CTextureDisplay that is created explicitly by Init rather than by a lazy property.
 */
namespace IxroTix
{
    using ASETool;
    using Autofac;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class CTextureDisplayAction : CommonAbilityBase, ITextureDisplayAction
    {
        private CTextureDisplay _work = null;

        /// <summary>
        /// Returns true only on the call that creates the controller; any later call keeps the
        /// existing one and returns false.
        /// </summary>
        public bool Init()
        {
            if (_work != null)
            {
                return false;
            }
            _work = new CTextureDisplay(GO);
            return true;
        }

        /// <summary>
        /// Uses _work directly, so Init must run first or this and the methods below throw a
        /// NullReferenceException.
        /// </summary>
        public bool BindTexture(string key, string path)
        {
            return _work.BindTexture(key, path);
        }

        public bool CreateDisplay(string id, int lenght)
        {
            return this._work.CreateDisplay(id, lenght);
        }

        public bool BindDisplay(string id, int indexId, string path)
        {
            return this._work.BindDisplay(id, indexId, path);
        }

        public void ShowDisplay(string id, string str)
        {
            this._work.ShowDisplay(id, str);
        }
    }
}
