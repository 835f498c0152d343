// Stand-in for Unity's UI API (engine not available here): UnityEngine.Events' actions and events.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // Listeners added at run time are not serialized, so Instantiate gives the copy an event with
    // none (as Unity does). Invoke runs a snapshot: listeners added during a call wait for the next.
    [Serializable]
    public abstract class UnityEventBase<TAction> where TAction : Delegate
    {
        [NonSerialized] List<TAction> m_Calls;

        public void AddListener(TAction call) { if (call != null) (m_Calls ??= new List<TAction>()).Add(call); }
        protected TAction[] Snapshot() { return m_Calls?.ToArray() ?? Array.Empty<TAction>(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke() { foreach (var d in Snapshot()) d(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0) { foreach (var d in Snapshot()) d(arg0); }
    }
}
