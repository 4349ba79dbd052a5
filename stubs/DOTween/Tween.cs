// Stand-in for DOTween: tweens, sequences and the manager that moves them each frame of the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear = 1, OutQuad = 6
    }

    public enum LogBehaviour
    {
        ErrorsOnly = 2
    }

    /// <summary>A tween plays from its creation, moved each frame by the engine loop, and is killed when complete.</summary>
    public abstract class Tween
    {
        internal float m_Duration;
        internal float m_Elapsed;
        internal Ease m_Ease = DOTween.defaultEaseType;
        internal TweenCallback m_OnComplete;
        internal bool m_Started;
        internal bool m_Completed;
        internal bool m_Killed;

        public object target { get; internal set; }

        /// <summary>True when the target is a destroyed engine object (the tween is then killed).</summary>
        internal virtual bool Lost() { return target is UnityEngine.Object o && !o; }

        /// <summary>Moves to a time from the start (clamped to the duration); completes at the end.</summary>
        internal virtual void Goto(float time)
        {
            if (!m_Started)
            {
                m_Started = true;
                Startup();
            }
            m_Elapsed = Math.Min(time, m_Duration);
            Apply(m_Duration <= 0 ? 1f : Eased(m_Elapsed / m_Duration));
            Complete();
        }

        internal void Complete()
        {
            if (m_Elapsed >= m_Duration && !m_Completed)
            {
                m_Completed = true;
                m_OnComplete?.Invoke();
            }
        }

        internal virtual void Startup() { }
        internal virtual void Apply(float t) { }

        private float Eased(float t) { return m_Ease == Ease.OutQuad ? 1 - (1 - t) * (1 - t) : t; }
    }

    public abstract class Tweener : Tween { }

    /// <summary>Tweens placed on a timeline (played linearly): Append after the end, Join with the last one added, AppendInterval waits.</summary>
    public sealed class Sequence : Tween
    {
        internal readonly List<KeyValuePair<float, Tween>> m_Items = new List<KeyValuePair<float, Tween>>();
        internal float m_LastStart;

        internal Sequence() { }

        internal override bool Lost() { return m_Items.Exists(i => i.Value.m_Started && !i.Value.m_Completed && i.Value.Lost()); }

        internal override void Goto(float time)
        {
            m_Started = true;
            m_Elapsed = Math.Min(time, m_Duration);
            foreach (KeyValuePair<float, Tween> item in m_Items)
            {
                if (m_Elapsed >= item.Key && !item.Value.m_Completed && !m_Killed)
                {
                    item.Value.Goto(m_Elapsed >= m_Duration ? item.Value.m_Duration : m_Elapsed - item.Key);
                }
            }
            Complete();
        }

        internal void Add(float start, Tween t)
        {
            TweenManager.s_Active.Remove(t);
            m_Items.Add(new KeyValuePair<float, Tween>(start, t));
            m_LastStart = start;
            m_Duration = Math.Max(m_Duration, start + t.m_Duration);
        }
    }

    internal static class TweenManager
    {
        internal static readonly List<Tween> s_Active = new List<Tween>();

        static TweenManager()
        {
            EngineLoop.Updated += Update;
        }

        internal static T Add<T>(T t) where T : Tween
        {
            s_Active.Add(t);
            return t;
        }

        private static void Update()
        {
            foreach (Tween t in s_Active.ToArray())
            {
                if (t.m_Killed)
                {
                    continue;
                }
                try
                {
                    if (t.Lost())
                    {
                        Kill(t);
                        continue;
                    }
                    t.Goto(t.m_Elapsed + Time.deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Kill(t);
                }
                if (t.m_Completed)
                {
                    Kill(t);
                }
            }
        }

        internal static void Kill(Tween t)
        {
            t.m_Killed = true;
            s_Active.Remove(t);
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>Reads the start value when it first plays, then sets lerp(start, end, eased time).</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal DOGetter<T1> m_Getter;
        internal DOSetter<T1> m_Setter;
        internal T2 m_EndValue;
        internal Func<T1, T2, float, T1> m_Lerp;
        private T1 m_StartValue;

        internal override void Startup() { m_StartValue = m_Getter(); }
        internal override void Apply(float t) { m_Setter(m_Lerp(m_StartValue, m_EndValue, t)); }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions { }
    public struct FloatOptions { }
    public struct StringOptions { }
}
