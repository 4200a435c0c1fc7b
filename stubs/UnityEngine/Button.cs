// Stand-in for UnityEngine.UI.Button: its onClick event; a lab script presses it with onClick:Invoke().
// As in Unity, a copy made by Instantiate does not keep the listeners added at run time.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        internal override Component CloneFor(GameObject go)
        {
            var c = (Button)base.CloneFor(go);
            c.onClick = new ButtonClickedEvent();
            return c;
        }
    }
}
