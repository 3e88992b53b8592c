// Stand-in for the Unity engine: events as plain lists of listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> listeners = new();
        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T>
    {
        List<Action<T>> listeners = new();
        public void AddListener(Action<T> call) => listeners.Add(call);
        public void Invoke(T value) { foreach (var l in listeners.ToArray()) l(value); }
    }
}
