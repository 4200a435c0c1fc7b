/*
 * Attaches a GLine component to a GameObject, either the root itself or a child found by path. It
 * then exposes one setter per component field, and each setter writes its value straight through.
 * The constructor must run first, because every setter and GetID use the component it stores in
 * gl.
 */
using UnityEngine;
using VLabGeneralAbility.GL_Line;

namespace IxroTix
{
    public class CGLine
    {
        private GLine gl;
        public CGLine(GameObject rootObject, string path)
        {
            GameObject obj = rootObject;
            // A null or empty path leaves the root as the target, so the component goes on the
            // root itself.
            if (!string.IsNullOrEmpty(path))
            {
                obj = VLabGeneralAbility.FindUtility.FindChildGameObject(rootObject.transform, path);
            }
            // Each construction adds a new component, so wrapping the same object twice gives it
            // two GLine components.
            gl = obj.AddComponent<GLine>();
        }
        public int GetID()
        {
            // This is the component's instance ID, not the GameObject's.
            return gl.GetInstanceID();
        }

        public void SetBrightness(float _f)
        {
            gl.Brightness = _f;
        }

        public void SetColor(Color _c)
        {
            gl.lineColor = _c;
        }

        public void SetDebugBorder(bool _t)
        {
            gl.DebugBorder = _t;
        }

        public void SetEnhance(Vector3 _v)
        {
            gl.Enhance = _v;
        }

        public void SetOffset(Vector3 _v)
        {
            gl.Offset = _v;
        }

        public void SetOnOff(bool _t)
        {
            gl.On_Off = _t;
        }

        public void SetOscilloscopeComponent(string compId)
        {
            gl.OscilloscopeCompId = compId;
        }

        public void SetScreenParam(Vector2 _v)
        {
            gl.ScreenParam = _v;
        }

        public void SetXBorder(Vector2 _v)
        {
            gl.X_Border = _v;
        }
        public void SetYBorder(Vector2 _v)
        {
            gl.Y_Border = _v;
        }

        public void SetZBorder(Vector2 _v)
        {
            gl.Z_Border = _v;
        }

    }

}
