/*
 * Wraps a CDrawZhiDai on GO whose size, points, material and collider are set through forwarding
 * calls. Init must run first, because every other method dereferences _work, which starts null.
 */
using IxroTix;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class DrawZhiDaiAction : CommonAbilityBase, IDrawZhiDaiAction
    {
        private CDrawZhiDai _work = null;

        public void ClearPosition()
        {
            _work.ClearPosition();
        }

        public Vector3[] GetAllPointPosition()
        {
           return _work.GetAllPointPosition();
        }

        /// <summary>
        /// Each call builds a fresh CDrawZhiDai, replacing any earlier one, and then applies the
        /// length, width and height.
        /// </summary>
        public void Init(string path, float lenght, float wide, float high)
        {
            _work = new CDrawZhiDai(GO, path);

            _work.Init(lenght, wide, high);
        }

        public void SetAllPosition(Vector3[] list)
        {
            _work.SetAllPosition(list);
        }

        public void SetChangeSize(float lenght, float wide, float high)
        {
            _work.SetChangeSize( lenght,  wide,  high);
        }

        public void SetMaterial(Material mat)
        {
            _work.SetMaterial(mat);
        }


        public void SetColliderState(bool enabled)
        {
            _work.SetColliderState(enabled);
        }
    }
}
