// Stand-in for UnityEngine.UI.Scrollbar: value in [0, 1] (snapped to numberOfSteps when above 1) and
// onValueChanged, as state. Nothing is drawn or dragged: a script sets value as the user's drag would.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Behaviour
    {
        public class ScrollEvent : UnityEvent<float>
        {
        }

        float m_Value;

        public int numberOfSteps { get; set; }
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        public float value { get => m_Value; set => Set(value, true); }

        public void SetValueWithoutNotify(float input) => Set(input, false);

        void Set(float input, bool sendCallback)
        {
            float v = Mathf.Clamp01(input);
            if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
            if (v == m_Value) return;
            m_Value = v;
            if (sendCallback) onValueChanged.Invoke(v);
        }
    }
}
