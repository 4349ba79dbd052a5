// Stand-in for the Unity engine: Behaviour, MonoBehaviour, coroutines, Invoke and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField] internal bool m_Enabled = true;
        internal bool m_Awoken;
        internal bool m_OnEnabled;
        internal bool m_Started;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (value != m_Enabled)
                {
                    m_Enabled = value;
                    GameObject.Refresh(this);
                }
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_Owner = this, m_Routine = routine };
            EngineLoop.s_Coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineLoop.s_Coroutines.Find(c => c.m_Routine == routine && c.m_Owner == this)?.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineLoop.s_Coroutines.ToArray())
            {
                if (c.m_Owner == (object)this)
                {
                    c.Stop();
                }
            }
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.s_Invokes.Add(new Invocation { m_Owner = this, m_Method = methodName, m_Due = Time.time + time, m_Rate = repeatRate });
        }

        public void CancelInvoke() { EngineLoop.s_Invokes.RemoveAll(i => i.m_Owner == (object)this); }
        public void CancelInvoke(string methodName) { EngineLoop.s_Invokes.RemoveAll(i => i.m_Owner == (object)this && i.m_Method == methodName); }
        public bool IsInvoking(string methodName) { return EngineLoop.s_Invokes.Exists(i => i.m_Owner == (object)this && i.m_Method == methodName); }
    }

    internal sealed class Invocation
    {
        internal MonoBehaviour m_Owner;
        internal string m_Method;
        internal float m_Due;
        internal float m_Rate;
    }

    public class YieldInstruction { }

    /// <summary>Waits on scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A yield that keeps the coroutine waiting while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    /// <summary>A running coroutine: steps on after Update, at the end of the frame, or when the one it waits on finishes.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal object m_Wait;
        internal float m_Until;
        internal int m_Frame;
        internal bool m_Done;
        internal Coroutine m_Parent;

        internal bool Ready(bool endOfFrame)
        {
            if (m_Done || m_Wait is Coroutine)
            {
                return false;
            }
            if (m_Wait is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame || m_Frame == Time.frameCount)
            {
                return false;
            }
            return !(m_Wait is WaitForSeconds) || Time.time >= m_Until;
        }

        internal void Step()
        {
            while (!m_Done)
            {
                m_Frame = Time.frameCount;
                bool more;
                try
                {
                    more = m_Routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (m_Done)
                {
                    return;
                }
                if (!more)
                {
                    Finish();
                    return;
                }
                m_Wait = m_Routine.Current;
                if (m_Wait is WaitForSeconds w)
                {
                    m_Until = Time.time + w.m_Seconds;
                }
                else if (m_Wait is IEnumerator e)
                {
                    Coroutine child = new Coroutine { m_Owner = m_Owner, m_Routine = e };
                    EngineLoop.s_Coroutines.Add(child);
                    m_Wait = child;
                    child.m_Parent = this;
                    child.Step();
                    return;
                }
                if (m_Wait is Coroutine c)
                {
                    if (c.m_Done)
                    {
                        continue;
                    }
                    c.m_Parent = this;
                }
                return;
            }
        }

        private void Finish()
        {
            m_Done = true;
            EngineLoop.s_Coroutines.Remove(this);
            if (m_Parent != null && m_Parent.m_Wait == this)
            {
                m_Parent.m_Wait = null;
                m_Parent.Step();
            }
        }

        internal void Stop()
        {
            m_Done = true;
            EngineLoop.s_Coroutines.Remove(this);
        }
    }
}
