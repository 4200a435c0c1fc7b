// Stand-in for UnityEngine.Events.UnityEvent and UnityAction: listeners added at run time, called by Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_Listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in m_Listeners.ToArray()) call();
        }
    }
}
