using DG.Tweening;
using UnityEngine;

namespace Ixberex
{
    public static class Anim
    {
        /// <summary>
        /// One breath swells the target by a tenth and back over duration; with loop it breathes
        /// on until the target's tweens are killed (DOKill).
        /// </summary>
        public static void PlayBreathEffect(Transform target, float duration, bool loop)
        {
            var scale = target.localScale;
            target.DOScale(scale * 1.1f, duration / 2).OnComplete(() =>
                target.DOScale(scale, duration / 2).OnComplete(() =>
                {
                    if (loop)
                    {
                        PlayBreathEffect(target, duration, true);
                    }
                }));
        }
    }
}
