// Stand-in for DOTween: the DOTween entry points and the extension methods the code calls.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;

        /// <summary>Tweens always run in safe mode: one whose target is destroyed is killed.</summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }

        public static Sequence Sequence() { return TweenManager.Add(new Sequence()); }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make<Vector3, VectorOptions>(null, getter, setter, endValue, duration, Vector3.LerpUnclamped);
        }

        internal static TweenerCore<T, T, TO> Make<T, TO>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp) where TO : struct
        {
            return TweenManager.Add(new TweenerCore<T, T, TO> { target = target, m_Getter = getter, m_Setter = setter, m_EndValue = endValue, m_Duration = duration, m_Lerp = lerp });
        }

        internal static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_Ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(s.m_Duration, t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Add(s.m_LastStart, t);
            return s;
        }

        /// <summary>A later Join starts where the interval starts.</summary>
        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.m_LastStart = s.m_Duration;
            s.m_Duration += interval;
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween (the game never asks to complete it first).</summary>
        public static void Kill(this Tween t, bool complete = false) { TweenManager.Kill(t); }
    }

    public static class ShortcutExtensions
    {
        /// <summary>Kills the running tweens made on this target (the game never asks to complete them first); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in TweenManager.s_Active.ToArray())
            {
                if (ReferenceEquals(t.target, target))
                {
                    TweenManager.Kill(t);
                    n++;
                }
            }
            return n;
        }

        /// <summary>
        /// snapping is ignored in this stub, while DOTween rounds the moved values to whole numbers
        /// when it is true.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make<Vector3, VectorOptions>(target, () => target.position, v => target.position = v, endValue, duration, Vector3.LerpUnclamped);
        }

        /// <summary>
        /// As in DOMove, snapping is ignored here, unlike DOTween.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make<Vector3, VectorOptions>(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3.LerpUnclamped);
        }

        /// <summary>
        /// Lerps each Euler angle on its own from the angles read at start, so going from 350 to 10
        /// turns back through 180; DOTween's default rotate mode takes the shorter way.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make<Vector3, VectorOptions>(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, Vector3.LerpUnclamped);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make<Vector3, VectorOptions>(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.LerpUnclamped);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Make<float, FloatOptions>(target, () => target.alpha, v => target.alpha = v, endValue, duration, DOTween.Lerp);
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Make<float, FloatOptions>(target, () => target.color.a, v => target.color = new Color(target.color.r, target.color.g, target.color.b, v), endValue, duration, DOTween.Lerp);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return DOTween.Make<float, FloatOptions>(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration, DOTween.Lerp);
        }

        /// <summary>Types endValue in over the start text, character by character.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            return DOTween.Make<string, StringOptions>(target, () => target.text, v => target.text = v, endValue, duration, (a, b, t) =>
            {
                int n = (int)Math.Round(b.Length * t);
                return b.Substring(0, n) + (a.Length > n ? a.Substring(n) : "");
            });
        }
    }
}
