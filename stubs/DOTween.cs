// Stand-in for the DOTween animation library (no registry serves it for this host): tweens that move,
// scale and turn a transform over time, driven by the host's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// This enum has only six eases; DOTween's Ease also includes others such as the Elastic, Back
    /// and Bounce families.
    /// </summary>
    public enum Ease { Linear, InQuart, OutQuart, OutSine, InOutSine, OutQuad }

    public enum RotateMode { Fast, FastBeyond360 }

    public class Tweener
    {
        static readonly List<Tweener> running = new List<Tweener>();
        static Tweener() { Host.Tick += Step; }

        readonly Transform target;
        readonly float duration;
        readonly Func<Action<float>> capture;
        Action<float> apply;
        Action onComplete;
        float delay, elapsed;
        Ease ease = Ease.OutQuad;

        // capture reads the start value when the tween starts, after its delay, and returns the setter.
        internal Tweener(Transform target, float duration, Func<Action<float>> capture)
        {
            this.target = target;
            this.duration = duration;
            this.capture = capture;
            running.Add(this);
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        /// <summary>
        /// Amplitude and period are ignored here, whereas DOTween uses them to shape its elastic
        /// and flash eases.
        /// </summary>
        public Tweener SetEase(Ease ease, float amplitude, float period) => SetEase(ease);
        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener OnComplete(Action action) { onComplete = action; return this; }

        static void Step(float deltaTime)
        {
            foreach (Tweener tween in running.ToArray())
            {
                tween.elapsed += deltaTime;
                if (tween.elapsed < tween.delay) continue;
                if (!tween.target)
                {
                    running.Remove(tween);
                    continue;
                }
                if (tween.apply == null) tween.apply = tween.capture();
                float t = tween.duration > 0f ? Mathf.Clamp01((tween.elapsed - tween.delay) / tween.duration) : 1f;
                tween.apply(Evaluate(tween.ease, t));
                if (t < 1f) continue;
                running.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return 1f - (float)Math.Pow(1f - t, 4);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return (1f - (float)Math.Cos(t * Math.PI)) / 2f;
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                default: return t;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, duration, () => { Vector3 start = target.localScale; return e => target.localScale = start + (endValue - start) * e; });

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, duration, () => { Vector3 start = target.position; return e => target.position = start + (endValue - start) * e; });

        // Fast turns each axis the short way; FastBeyond360 turns the whole difference.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(target, duration, () =>
            {
                Vector3 start = target.localRotation.eulerAngles, turn = endValue - start;
                if (mode == RotateMode.Fast)
                    turn = new Vector3(Shortest(turn.x), Shortest(turn.y), Shortest(turn.z));
                return e => target.localRotation = Quaternion.Euler(start + turn * e);
            });

        static float Shortest(float degrees) => ((degrees % 360f) + 540f) % 360f - 180f;
    }
}
