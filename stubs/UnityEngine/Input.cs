// Stand-in for UnityEngine.Input: Input.mousePosition, GetMouseButton(0), and the stand-in's own mouse calls that move the
// mouse and send OnMouseDown / OnMouseDrag / OnMouseUp to the pressed object's behaviours, and
// OnMouseEnter / OnMouseExit when the object under the mouse changes (collider needed).
namespace UnityEngine
{
    public static class Input
    {
        static GameObject s_Pressed, s_Over;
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

        /// <summary>Stand-in only: moves the mouse to (x, y) over `target` (null: over nothing).</summary>
        public static void MouseOver(GameObject target, float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            if (target != null && target.GetComponent<Collider>() == null) target = null;
            if (target == s_Over) return;
            SendTo(s_Over, "OnMouseExit");
            s_Over = target;
            SendTo(s_Over, "OnMouseEnter");
        }

        static void Send(string message, float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            SendTo(s_Pressed, message);
        }

        static void SendTo(GameObject target, string message)
        {
            if (target == null || !target.activeInHierarchy) return;
            foreach (var mb in target.GetComponents<MonoBehaviour>())
                if (mb.enabled) EngineLoop.Send(mb, message);
        }
    }
}
