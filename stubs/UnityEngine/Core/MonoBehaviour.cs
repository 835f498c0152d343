// Stand-in for Unity's engine API (engine not available here): MonoBehaviour, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_WaitUntil;
        internal bool m_Done;
        internal Coroutine(MonoBehaviour owner, IEnumerator e) { m_Owner = owner; m_Root = e; m_Stack.Push(e); }

        bool Waiting()
        {
            switch (m_Wait)
            {
                case WaitForSeconds _: return Time.time < m_WaitUntil;
                case CustomYieldInstruction c: return c.keepWaiting;
                case Coroutine co: return !co.m_Done;
                default: return false;
            }
        }

        // Runs the coroutine until its next yield that has to wait for a later frame.
        internal void Step(bool resuming)
        {
            if (m_Done || resuming && Waiting()) return;
            m_Wait = null;
            while (!m_Done)
            {
                var e = m_Stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(); return; }
                if (m_Done) return;
                if (!more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) { Finish(); return; }
                    continue;
                }
                var y = e.Current;
                if (y is CustomYieldInstruction c) { if (!c.keepWaiting) continue; m_Wait = c; return; }
                if (y is IEnumerator nested) { m_Stack.Push(nested); continue; }
                if (y is Coroutine co && !co.m_Done) { m_Wait = co; return; }
                if (y is WaitForSeconds w) { m_Wait = w; m_WaitUntil = Time.time + w.m_Seconds; return; }
                // Unity would resume after a WaitForEndOfFrame at the end of the current frame
                // rather than on the next one.
                return; // null, WaitForEndOfFrame and anything else: the next frame
            }
        }
        internal void Finish() { m_Done = true; Scene.coroutines.Remove(this); m_Owner.m_Coroutines.Remove(this); }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            Scene.coroutines.Add(co);
            co.Step(false);
            return co;
        }
        public void StopCoroutine(Coroutine routine) { routine?.Finish(); }
        public void StopCoroutine(IEnumerator routine) { StopCoroutine(m_Coroutines.Find(c => c.m_Root == routine)); }
        public void StopAllCoroutines() { foreach (var c in m_Coroutines.ToArray()) c.Finish(); }

    }
}
