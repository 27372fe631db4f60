// Stand-in for the Unity engine (UnityEngine.Events): UnityAction delegates and UnityEvent with real listener delivery.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // Listeners run in the order they were added. Invoke works on a snapshot of the list, so a listener
    // added or removed while an Invoke is running takes effect from the next Invoke on.
    // An exception thrown by a listener stops that Invoke and reaches the caller.
    public abstract class UnityEventBase
    {
        readonly List<Delegate> listeners = new List<Delegate>();
        Delegate[] snapshot;

        protected void AddCall(Delegate call)
        {
            listeners.Add(call);
            snapshot = null;
        }

        protected void RemoveCall(Delegate call)
        {
            if (listeners.RemoveAll(d => d.Equals(call)) > 0) snapshot = null;
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
            snapshot = null;
        }

        protected Delegate[] Calls()
        {
            return snapshot ?? (snapshot = listeners.ToArray());
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }

        public void Invoke()
        {
            foreach (Delegate d in Calls()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Calls()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
