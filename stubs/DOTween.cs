// Stand-in for the DOTween tweening library (namespace DG.Tweening): tweens that move their target
// over their duration on the engine stand-in's player loop, after their delay. It is not DOTween.
using System;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three eases exist here, and the step treats every ease except Linear as OutQuad;
    /// DOTween offers many more.
    /// </summary>
    public enum Ease { Unset, Linear, OutQuad }

    public class Tween
    {
        internal Action start;
        internal Action<float> apply;
        internal Object target;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool paused, begun;
        internal TweenCallback onComplete;

        public void Pause() { paused = true; }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        // Moves each tween by dt; a tween ends at its end value, then runs OnComplete once.
        internal static void Step(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.paused) continue;
                if (t.target == null) { tweens.Remove(t); continue; }
                if (t.delay > 0) { t.delay -= dt; if (t.delay > 1e-5f) continue; }
                if (!t.begun) { t.begun = true; t.start(); }
                t.elapsed += dt;
                float k = t.duration <= 0 || t.elapsed >= t.duration - 1e-5f ? 1 : t.elapsed / t.duration;
                t.apply(t.ease == Ease.Linear ? k : k * (2 - k));
                if (k == 1)
                {
                    tweens.Remove(t);
                    t.onComplete?.Invoke();
                }
            }
        }

        internal static Tweener To<T>(Object target, float duration, Func<T> get, Func<T, T, float, T> lerp, Action<T> set, T end)
        {
            T from = default(T);
            Tweener t = new Tweener { target = target, duration = duration };
            t.start = () => from = get();
            t.apply = k => set(lerp(from, end, k));
            tweens.Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform t, float duration, Func<Vector3, Vector3> end)
        {
            Vector3 to = default(Vector3);
            return DOTween.To(t, duration, () => { to = end(t.position); return t.position; }, (a, b, k) => Vector3.Lerp(a, to, k), v => t.position = v, to);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) { return Move(t, duration, p => endValue); }
        public static Tweener DOMoveX(this Transform t, float endValue, float duration) { return Move(t, duration, p => new Vector3(endValue, p.y, p.z)); }
        public static Tweener DOMoveY(this Transform t, float endValue, float duration) { return Move(t, duration, p => new Vector3(p.x, endValue, p.z)); }
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.To(t, duration, () => t.localPosition, Vector3.Lerp, v => t.localPosition = v, endValue);
        }
        public static Tweener DOScale(this Transform t, float endValue, float duration) { return t.DOScale(new Vector3(endValue, endValue, endValue), duration); }
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.To(t, duration, () => t.localScale, Vector3.Lerp, v => t.localScale = v, endValue);
        }
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            // Euler angles are lerped one component at a time, unlike DOTween's default rotate
            // mode, which turns the shortest way; no rotate mode can be passed.
            return DOTween.To(t, duration, () => t.eulerAngles, Vector3.Lerp, v => t.eulerAngles = v, endValue);
        }
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.To(t, duration, () => t.localEulerAngles, Vector3.Lerp, v => t.localEulerAngles = v, endValue);
        }

        // A shake swings around the start and dies out, so it ends where it started.
        static Vector3 Shake(Vector3 start, Vector3 strength, int vibrato, float k)
        {
            return start + strength * ((float)Math.Sin(k * vibrato * Math.PI) * (1 - k));
        }
        /// <summary>
        /// randomness, snapping and fadeOut are ignored: the offset is a fading sine along
        /// strength, unlike DOTween, which shakes in random directions.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            return DOTween.To(t, duration, () => t.localPosition, (a, b, k) => Shake(a, strength, vibrato, k), v => t.localPosition = v, Vector3.zero);
        }
        /// <summary>
        /// As above, randomness and fadeOut have no effect here.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return DOTween.To(t, duration, () => t.localEulerAngles, (a, b, k) => Shake(a, strength, vibrato, k), v => t.localEulerAngles = v, Vector3.zero);
        }

        public static Tweener DOColor(this Graphic g, Color endValue, float duration)
        {
            return DOTween.To(g, duration, () => g.color, Color.Lerp, c => g.color = c, endValue);
        }
        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            return DOTween.To(g, duration, () => g.color.a, (a, b, k) => a + (b - a) * k, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), endValue);
        }
    }
}
