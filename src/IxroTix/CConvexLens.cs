/*
 * Adds a ConvexLens to the root object and passes lens setup, focal length changes and position
 * updates on to it; GetID exposes the component's instance id.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CConvexLens
    {
        private ConvexLens _obj;

        public CConvexLens(GameObject rootObject)
        {
            _obj = rootObject.AddComponent<ConvexLens>();
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        public void Init(int type, string path, string front, string back, string target, string screen)
        {
            _obj.Init(type, path, front, back, target, screen);
        }

        public void OnFocusLengthChanged(float s)
        {
            _obj.OnFocusLengthChanged(s);
        }

        public void OnPositionChanged()
        {
            _obj.OnPositionChanged();
        }
    }
}
