// Stand-in for ootii's message dispatcher (com.ootii.Messages): listeners added by message type receive each
// message sent with that type, at once or, with a delay, on the engine's frame loop once the delay has passed.
// A listener is any delegate; it is called with the message's data as its arguments (an object[] holds several).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Messages
{
    public static class MessageDispatcher
    {
        static readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

        public static void AddListener(string type, Delegate handler)
        {
            if (!listeners.TryGetValue(type, out var list)) listeners[type] = list = new List<Delegate>();
            list.Add(handler);
        }

        public static void RemoveListener(string type, Delegate handler)
        {
            if (listeners.TryGetValue(type, out var list)) list.Remove(handler);
        }

        public static bool HasResponder(string type)
        {
            return listeners.TryGetValue(type, out var list) && list.Count > 0;
        }

        public static void SendMessage(string type)
        {
            SendMessage(null, type, null, 0, 0f);
        }

        public static void SendMessage(object sender, string type, object data, int filter, float delay)
        {
            if (delay > 0f) Engine.Schedule(Time.time + delay, () => Deliver(type, data));
            else Deliver(type, data);
        }

        static void Deliver(string type, object data)
        {
            if (!listeners.TryGetValue(type, out var list)) return;
            object[] args = data as object[] ?? (data == null ? new object[0] : new[] { data });
            foreach (Delegate handler in list.ToArray()) handler.DynamicInvoke(args);
        }
    }
}
