// Stand-in for Unity's MonoBehaviour (coroutines, Invoke, print) and the yield instructions:
// YieldInstruction, WaitForSeconds, WaitForEndOfFrame, Coroutine, CustomYieldInstruction, AsyncOperation.
// Scheduling rules are in the Loop part at the bottom (see UnityStandIn.Loop.Step for the frame order).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Loop.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Loop.FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? Loop.FindMethod(GetType(), methodName, 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var args = m.GetParameters().Length == 0 ? null : new[] { value };
            IEnumerator e;
            try { e = m.Invoke(this, args) as IEnumerator; }
            catch (Exception ex) { Loop.LogException(ex); return null; }
            return Loop.StartRoutine(this, e, methodName);
        }
        /// <summary>
        /// Unity also has StopCoroutine(Coroutine), CancelInvoke and IsInvoking, and this stub has
        /// none of them. Here a coroutine can be stopped only through its enumerator, its method
        /// name or all at once. An Invoke timer ends only once it has run or its owner is
        /// destroyed.
        /// </summary>
        public void StopCoroutine(IEnumerator routine) { Loop.StopRoutines(c => c.owner == this && c.root == routine); }
        public void StopCoroutine(string methodName) { Loop.StopRoutines(c => c.owner == this && c.method == methodName); }
        public void StopAllCoroutines() { Loop.StopRoutines(c => c.owner == this); }

        public void Invoke(string methodName, float time) { Loop.AddInvoke(this, methodName, time, -1f); }
        /// <summary>
        /// In this stub, a repeatRate of zero or less makes this a one-shot call, because the timer
        /// is marked done after its first run. Unity throws for a repeat rate that is not larger
        /// than 0.00001.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Loop.AddInvoke(this, methodName, time, repeatRate); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal object wait;
        internal int waitFrame;
        internal double resumeAt;
        internal Coroutine() { }
    }

    /// <summary>Waits while keepWaiting is true (checked once a frame).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    /// <summary>Base of asynchronous operations. A coroutine yielding one resumes in a later frame's coroutine
    /// pass: the scheduler then calls WaitUntilDone() (may block on real I/O) and resumes it once isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Here isDone is fixed at true unless a subclass overrides it. Unity's AsyncOperation also
        /// has progress, priority, allowSceneActivation and a completed event, none of which this
        /// stub has.
        /// </summary>
        public virtual bool isDone => true;
        protected internal virtual void WaitUntilDone() { }
    }
}

namespace UnityStandIn
{
    using UnityEngine;

    public static partial class Loop
    {
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static bool inCoroutinePass;

        sealed class InvokeTimer { public MonoBehaviour owner; public string method; public double at; public float repeat; public bool done; }
        static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine, string method)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (mb.m_destroyed || mb.m_gameObject == null || !mb.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, root = routine, method = method };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { LogException(e); co.done = true; break; }
                if (co.done) break;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; break; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator sub) { co.stack.Push(sub); continue; }
                co.wait = y;
                co.waitFrame = inStep ? frameCount : frameCount - 1; // between Steps the next Step is the next frame
                if (y is WaitForSeconds w) co.resumeAt = now + w.m_Seconds;
                return;
            }
            co.stack.Clear();
            if (inCoroutinePass)   // whoever waits on this coroutine goes on in the same pass
                foreach (var w in coroutines.ToArray())
                    if (!w.done && w.wait == co) Advance(w);
        }

        static bool OperationDone(AsyncOperation op)
        {
            if (!op.isDone)
            {
                try { op.WaitUntilDone(); } catch (Exception e) { LogException(e); }
            }
            return op.isDone;
        }

        static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case WaitForEndOfFrame _: return false;
                case WaitForSeconds _: return co.waitFrame < frameCount && now + 1e-6 >= co.resumeAt;
                case Coroutine other: return other.done;
                case AsyncOperation op: return co.waitFrame < frameCount && OperationDone(op);
                default: return co.waitFrame < frameCount;
            }
        }

        static void RunCoroutinePass()
        {
            inCoroutinePass = true;
            try
            {
                foreach (var co in coroutines.ToArray())
                    if (!co.done && Ready(co)) Advance(co);
            }
            finally { inCoroutinePass = false; }
            coroutines.RemoveAll(c => c.done);
        }

        static void RunEndOfFrame()
        {
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.wait is WaitForEndOfFrame) { co.wait = null; Advance(co); }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopRoutines(Predicate<Coroutine> match)
        {
            foreach (var co in coroutines)
                if (!co.done && match(co)) { co.done = true; co.stack.Clear(); }
        }

        static void StopCoroutinesOf(GameObject go) { StopRoutines(c => c.owner.m_gameObject == go); }
        static void StopCoroutinesOf(MonoBehaviour mb)
        {
            StopRoutines(c => c.owner == mb);
            foreach (var t in invokes) if (t.owner == mb) t.done = true;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            invokes.Add(new InvokeTimer { owner = mb, method = method, at = now + time, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (var t in invokes.ToArray())
            {
                if (t.done) continue;
                if (t.owner.m_destroyed) { t.done = true; continue; }
                if (t.at > now + 1e-6) continue;
                if (t.repeat > 0) t.at += t.repeat; else t.done = true;
                var m = FindMethod(t.owner.GetType(), t.method, 0);
                if (m == null || m.GetParameters().Length != 0)
                {
                    Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
                    t.done = true;
                    continue;
                }
                try { m.Invoke(t.owner, null); } catch (Exception e) { LogException(e); }
            }
            invokes.RemoveAll(t => t.done);
        }

        static void ResetCoroutines()
        {
            foreach (var co in coroutines) { co.done = true; co.stack.Clear(); }
            coroutines.Clear();
            invokes.Clear();
            inCoroutinePass = false;
        }
    }
}
