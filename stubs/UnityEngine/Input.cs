// Stand-in for UnityEngine.Input: Input.mousePosition, GetMouseButton(0), and the stand-in's own mouse calls that move the
// mouse and send OnMouseDown / OnMouseDrag / OnMouseUp to the pressed object's behaviours (collider needed).
namespace UnityEngine
{
    public static class Input
    {
        static GameObject s_Pressed;
        static bool s_Held;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>True while the left button (0) is held, between MouseDown and MouseUp.</summary>
        public static bool GetMouseButton(int button) => button == 0 && s_Held;

        /// <summary>Stand-in only: presses the mouse at screen pixel (x, y) over `target`.</summary>
        public static void MouseDown(GameObject target, float x, float y)
        {
            s_Pressed = target != null && target.GetComponent<Collider>() != null ? target : null;
            s_Held = true;
            Send("OnMouseDown", x, y);
        }

        /// <summary>Stand-in only: moves the pressed mouse to (x, y).</summary>
        public static void MouseDrag(float x, float y) => Send("OnMouseDrag", x, y);

        /// <summary>Stand-in only: releases the mouse at (x, y).</summary>
        public static void MouseUp(float x, float y)
        {
            Send("OnMouseUp", x, y);
            s_Pressed = null;
            s_Held = false;
        }

        static void Send(string message, float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            if (s_Pressed == null || !s_Pressed.activeInHierarchy) return;
            foreach (var mb in s_Pressed.GetComponents<MonoBehaviour>())
                if (mb.enabled) EngineLoop.Send(mb, message);
        }
    }
}
