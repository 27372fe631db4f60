// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; protected set; }
        public float progress { get; protected set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        protected internal void Complete()
        {
            if (isDone) return;
            isDone = true;
            progress = 1f;
            completed?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> ready;
        internal bool endOfFrame;
        internal bool done;
        internal int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        // Runs the routine up to its next yield and records what it waits for.
        internal void Step()
        {
            ready = null;
            endOfFrame = false;
            frame = Time.frameCount;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                object current = top.Current;
                switch (current)
                {
                    case null: ready = () => true; return;
                    case WaitForSeconds w: float until = Time.time + w.seconds; ready = () => Time.time >= until; return;
                    case WaitForEndOfFrame _: endOfFrame = true; return;
                    case Coroutine c: ready = () => c.done; return;
                    case AsyncOperation op: ready = () => op.isDone; return;
                    case CustomYieldInstruction y: ready = () => !y.keepWaiting; return;
                    case IEnumerator nested: stack.Push(nested); continue;
                    // WaitForFixedUpdate has no case of its own and lands here, so it resumes on
                    // the next step just like a null yield, unlike Unity, which resumes it after
                    // the next physics step.
                    default: ready = () => true; return;
                }
            }
            done = true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        readonly Dictionary<string, List<Coroutine>> namedCoroutines = new Dictionary<string, List<Coroutine>>();
        internal readonly List<Engine.Timer> invokes = new List<Engine.Timer>();

        public bool useGUILayout { get; set; } = true;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            if (co.done) coroutines.Remove(co);
            return co;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName, value == null ? 0 : 1);
            var co = StartCoroutine((IEnumerator)m.Invoke(this, value == null ? new object[0] : new[] { value }));
            if (co != null && !co.done)
            {
                if (!namedCoroutines.TryGetValue(methodName, out var list)) namedCoroutines[methodName] = list = new List<Coroutine>();
                list.Add(co);
            }
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.Where(c => c.stack.Contains(routine)).ToArray()) StopCoroutine(co);
        }
        public void StopCoroutine(string methodName)
        {
            if (!namedCoroutines.TryGetValue(methodName, out var list)) return;
            foreach (Coroutine co in list) StopCoroutine(co);
            list.Clear();
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines) co.done = true;
            coroutines.Clear();
            namedCoroutines.Clear();
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(Engine.Schedule(Time.time + Math.Max(0f, time), () => Messages.Send(this, methodName), repeatRate, methodName, this));
        }
        public void CancelInvoke() { foreach (Engine.Timer t in invokes) t.cancelled = true; invokes.Clear(); }
        public void CancelInvoke(string methodName)
        {
            foreach (Engine.Timer t in invokes.Where(t => t.name == methodName).ToArray()) { t.cancelled = true; invokes.Remove(t); }
        }
        public bool IsInvoking() { return invokes.Count > 0; }
        public bool IsInvoking(string methodName) { return invokes.Any(t => t.name == methodName); }
    }
}
