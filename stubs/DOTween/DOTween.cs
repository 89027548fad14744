// Stand-in for DOTween: tweens that advance with the engine's frames. A tween's target reaches its
// end value at its duration, then its OnComplete runs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, InSine, OutSine, InOutSine }
    public enum RotateMode { Fast, LocalAxisAdd }

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public class Tween
    {
        internal float duration, delay, elapsed;
        internal Ease ease;
        internal Action onComplete, onUpdate, onStart, apply;
        internal bool started, killed;
        internal Action<float> step;

        internal bool Advance(float dt)
        {
            if (killed) return false;
            elapsed += dt;
            if (elapsed < delay) return true;
            if (!started) { started = true; onStart?.Invoke(); apply?.Invoke(); }
            float k = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
            step(Eased(k));
            onUpdate?.Invoke();
            if (k < 1) return true;
            onComplete?.Invoke();
            return false;
        }

        float Eased(float k)
        {
            switch (ease)
            {
                case Ease.Linear: return k;
                case Ease.InSine: return 1 - Mathf.Cos(k * Mathf.PI / 2);
                case Ease.OutSine: return Mathf.Sin(k * Mathf.PI / 2);
                default: return -(Mathf.Cos(Mathf.PI * k) - 1) / 2;
            }
        }

        public void Kill() { killed = true; }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = () => action(); return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = () => action(); return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = () => action(); return t; }
    }

    public delegate void TweenCallback();

    public class DOTween : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTween runner;

        static T Add<T>(T t) where T : Tween
        {
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTween>();
            }
            tweens.Add(t);
            return t;
        }

        void Update() { foreach (var t in tweens.ToList()) if (!t.Advance(Time.deltaTime)) tweens.Remove(t); }

        static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            // A new tween keeps the enum's first value, Linear, unless SetEase is called; real
            // DOTween tweens default to OutQuad.
            var t = new Tweener { duration = duration };
            T from = default(T);
            t.apply = () => from = getter();
            t.step = k => setter(lerp(from, end, k));
            return Add(t);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, k) => a + (b - a) * k);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, k) => (int)Math.Round(a + (b - a) * k));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, k) => Color.Lerp(a, b, k));
        }

        internal static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, Vector3.LerpUnclamped);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 to, float duration) { return DOTween.To(() => t.position, v => t.position = v, to, duration); }
        public static Tweener DOScale(this Transform t, float to, float duration) { return DOScale(t, Vector3.one * to, duration); }
        public static Tweener DOScale(this Transform t, Vector3 to, float duration) { return DOTween.To(() => t.localScale, v => t.localScale = v, to, duration); }
        public static Tweener DOLocalMoveX(this Transform t, float to, float duration) { return DOTween.To(() => t.localPosition.x, v => t.localPosition = new Vector3(v, t.localPosition.y, t.localPosition.z), to, duration); }
        public static Tweener DOLocalMoveZ(this Transform t, float to, float duration) { return DOTween.To(() => t.localPosition.z, v => t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, v), to, duration); }

        public static Tweener DOLocalRotate(this Transform t, Vector3 to, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The start angles are read when this is called, not when the tween starts after its
            // delay as in DOTween, and Fast lerps each Euler angle on its own, so 350 to 10 turns
            // back through 180 where DOTween takes the short 20-degree path.
            var start = t.localEulerAngles;
            var end = mode == RotateMode.LocalAxisAdd ? start + to : to;
            return DOTween.To(() => start, v => t.localEulerAngles = v, end, duration);
        }
    }
}
