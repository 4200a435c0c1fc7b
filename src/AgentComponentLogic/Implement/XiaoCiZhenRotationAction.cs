/*
 * Holds one CXiaoCiZhenRotation built from a path under the GameObject. Create works once and
 * returns false afterwards. SetRotateAngle needs Create first, because it dereferences the
 * instance.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    [Autofac.Register(Singleton = false)]
    class XiaoCiZhenRotationAction : CommonAbilityBase, IXiaoCiZhenRotationAction, ISRBindEntity
    {
        private CXiaoCiZhenRotation work = null;
        public bool Create(string path)
        {
            if (work == null)
            {
                work = new CXiaoCiZhenRotation(GO, path);
                return work != null;
            }
            return false;
        }

        public void SetRotateAngle(float rotateAngle)
        {
            work.SetRotateAngle(rotateAngle);
        }
    }
}
