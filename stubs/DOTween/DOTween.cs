// Stand-in for the DOTween library: plain, only the members the game calls. Tweens advance once a
// frame after Update on the engine stand-in's frame clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, InSine, OutQuad, OutBounce, OutElastic }

    public enum RotateMode { Fast, FastBeyond360 }

    public delegate void TweenCallback();

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, delay;
        internal Ease ease = Ease.OutQuad;
        internal double elapsed;
        internal bool started, landed, killed;
        internal Action begin, end;
        internal Action<float> apply;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        static List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Engine.afterUpdate += Update;
            Engine.onReset += () => tweens.Clear();
        }

        // The start value is read when the tween starts, after its delay; a zero duration lands at once.
        internal static Tweener Make<T>(UnityEngine.Object target, Func<T> get, Action<T> set, float duration,
            Func<T, float, T> at, Func<T, T> last)
        {
            var tw = new Tweener { target = target, duration = duration };
            T start = default(T);
            tw.begin = () => start = get();
            tw.apply = e => set(at(start, e));
            tw.end = () => set(last(start));
            if (duration <= 0)
            {
                tw.started = tw.landed = true;
                tw.begin();
                tw.end();
            }
            tweens.Add(tw);
            return tw;
        }

        internal static Tweener To(UnityEngine.Object target, Func<float> get, Action<float> set, float endValue, float duration)
        {
            return Make(target, get, set, duration, (s, e) => s + (endValue - s) * e, s => endValue);
        }

        internal static Tweener To(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration)
        {
            return Make(target, get, set, duration, (s, e) => s + (endValue - s) * e, s => endValue);
        }

        internal static Tweener To(UnityEngine.Object target, Func<Color> get, Action<Color> set, Color endValue, float duration)
        {
            return Make(target, get, set, duration, (s, e) => new Color(s.r + (endValue.r - s.r) * e,
                s.g + (endValue.g - s.g) * e, s.b + (endValue.b - s.b) * e, s.a + (endValue.a - s.a) * e), s => endValue);
        }

        static void Update()
        {
            foreach (var tw in tweens.ToArray())
            {
                if (tw.killed || tw.target == null) { tw.killed = true; continue; }
                if (tw.landed) { Finish(tw); continue; }
                tw.elapsed += Time.deltaTime;
                if (tw.elapsed < tw.delay - 1e-6) continue;
                if (!tw.started) { tw.started = true; tw.begin(); }
                double t = (tw.elapsed - tw.delay) / tw.duration;
                if (t >= 1 - 1e-6) { tw.end(); Finish(tw); }
                else tw.apply(Eval(tw.ease, (float)t));
            }
            tweens.RemoveAll(tw => tw.killed);
        }

        static void Finish(Tween tw)
        {
            tw.killed = true;
            tw.onComplete?.Invoke();
        }

        internal static int Kill(UnityEngine.Object target, bool complete)
        {
            int n = 0;
            foreach (var tw in tweens.ToArray())
            {
                if (tw.killed || !ReferenceEquals(tw.target, target)) continue;
                n++;
                if (complete && !tw.landed)
                {
                    if (!tw.started) tw.begin();
                    tw.end();
                    Finish(tw);
                }
                tw.killed = true;
            }
            return n;
        }

        static float Eval(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutElastic: return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default: return t * (2 - t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.position.y, y => { var p = target.position; p.y = y; target.position = p; }, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localPosition.y, y => { var p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localScale.x, x => { var s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localScale.y, y => { var s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);
        }

        // Each axis turns the short way round, as DOTween's default rotate mode does.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), duration,
                (s, e) => s + Turn(s, endValue) * e, s => endValue);
        }

        // FastBeyond360 turns all the way from the start angles to endValue, past a full turn if asked.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Make(target, () => target.localRotation.eulerAngles, v => target.localRotation = Quaternion.Euler(v), duration,
                (s, e) => s + (mode == RotateMode.Fast ? Turn(s, endValue) : endValue - s) * e, s => endValue);
        }

        static Vector3 Turn(Vector3 a, Vector3 b)
        {
            Func<float, float, float> d = (x, y) => { var r = (y - x) % 360; return r > 180 ? r - 360 : r < -180 ? r + 360 : r; };
            return new Vector3(d(a.x, b.x), d(a.y, b.y), d(a.z, b.z));
        }

        /// <summary>Shakes the scale around its start value, fading out, and ends back on it.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90)
        {
            // The randomness argument is ignored here: every axis gets the same offset from a
            // plain sine wave that fades out, so the shake is the same on each run and keeps the
            // object's proportions, unlike DOTween, which shakes each axis in random directions.
            var tw = DOTween.Make(target, () => target.localScale, v => target.localScale = v, duration,
                (s, e) => s + Vector3.one * (strength * (1 - e) * (float)Math.Sin(e * vibrato * Math.PI)), s => s);
            tw.ease = Ease.Linear;
            return tw;
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return DOTween.To(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOColor(this Camera target, Color endValue, float duration)
        {
            return DOTween.To(target, () => target.backgroundColor, c => target.backgroundColor = c, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.alpha, a => target.alpha = a, endValue, duration);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
