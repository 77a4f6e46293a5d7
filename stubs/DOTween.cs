// Stand-in for DOTween (DG.Tweening): a small working replacement for the two tweens the scripts
// use. A tween takes its start value at its first update after any delay, and tweens update
// every frame in the order made, so a later tween on the same value wins while both run.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        public static void Init()
        {
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                tween.Update(deltaTime);
            }
            tweens.RemoveAll(t => t.elapsed >= t.duration);
        }
    }

    public class Tweener
    {
        internal readonly float duration;
        internal float elapsed;
        float delay;
        readonly Action begin;
        readonly Action<float> apply;
        bool begun;

        internal Tweener(float duration, Action begin, Action<float> apply)
        {
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            DOTween.tweens.Add(this);
        }

        /// <summary>
        /// Holds the tween, and the taking of its start value, for delay seconds.
        /// </summary>
        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        internal void Update(float deltaTime)
        {
            if (delay > 0)
            {
                delay -= deltaTime;
                return;
            }
            if (!begun)
            {
                begun = true;
                begin();
            }
            elapsed += deltaTime;
            apply(Math.Min(1, elapsed / duration));
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Tweens the text colour's alpha to endValue.
        /// </summary>
        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            float start = 0;
            return new Tweener(duration, () => start = target.color.a, p => target.color.a = start + (endValue - start) * p);
        }

        /// <summary>
        /// Tweens localScale to endValue on every axis.
        /// </summary>
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(duration, () => start = target.localScale, p => target.localScale = start + (new Vector3(endValue, endValue, endValue) - start) * p);
        }
    }
}
