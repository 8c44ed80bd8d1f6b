/*
 * Stand-in for DOTween: a scale tween on a Transform, advanced by Player's frames along its ease;
 * it reaches its end value after its duration and then runs onComplete once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only three of DOTween's many ease types exist here.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        OutBack
    }

    public delegate void TweenCallback();

    public class Tween
    {
        private static readonly List<Tween> Running = new List<Tween>();

        public TweenCallback onComplete;

        private readonly Transform _target;
        private readonly Vector3 _from;
        private readonly Vector3 _to;
        private readonly float _duration;
        private float _elapsed;
        private Ease _ease = Ease.OutQuad;

        internal Tween(Transform target, Vector3 to, float duration)
        {
            _target = target;
            _from = target.localScale;
            _to = to;
            _duration = duration;
            Running.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            _ease = ease;
            return this;
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (var tween in Running.ToArray())
            {
                if (tween._target == null)
                {
                    Running.Remove(tween);
                    continue;
                }
                tween._elapsed += deltaTime;
                float t = Math.Min(1, tween._elapsed / tween._duration);
                tween._target.localScale = tween._from + (tween._to - tween._from) * tween.Evaluate(t);
                if (t >= 1)
                {
                    Running.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }

        private float Evaluate(float t)
        {
            const float overshoot = 1.70158f;
            switch (_ease)
            {
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((overshoot + 1) * t + overshoot) + 1;
                case Ease.OutQuad:
                    return -t * (t - 2);
                default:
                    return t;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tween(target, endValue, duration);
        }
    }
}
