// Replacement for DOTween (DG.Tweening), written from what the scripts call: tweens of a value over frames on
// scaled time, or unscaled after SetUpdate(true), linear, with SetDelay, SetLoops, OnComplete, Sequence,
// DOVirtual.DelayedCall and DOTween.Clear. Its updater is a hidden GameObject kept across scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear }

    public class Tween
    {
        internal Object target;
        internal float duration, delay, elapsed;
        internal bool unscaled;
        internal int loops = 1, loopsDone;
        internal TweenCallback onComplete;
        internal Func<Action<float>> setup;
        Action<float> apply;

        // The start value is taken when the tween first moves, after its delay.
        internal virtual void Goto(float t)
        {
            if (apply == null) apply = setup();
            apply(t);
        }

        // True when the tween is over.
        internal bool Advance(float dt)
        {
            if (!ReferenceEquals(target, null) && target == null) return true;
            if (delay > 0f) { delay -= dt; if (delay > 0f) return false; dt = -delay; delay = 0f; }
            elapsed += dt;
            while (elapsed >= duration)
            {
                Goto(1f);
                if (loops >= 0 && ++loopsDone >= loops) { onComplete?.Invoke(); return true; }
                if (duration <= 0f) return false;
                elapsed -= duration;
            }
            Goto(elapsed / duration);
            return false;
        }
    }

    public class Tweener : Tween { }

    public class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();
        public Sequence Append(Tween t)
        {
            DOTween.Updater.tweens.Remove(t);
            items.Add(t);
            duration += t.duration;
            return this;
        }
        internal override void Goto(float t)
        {
            float time = t * duration, start = 0f;
            foreach (Tween item in items)
            {
                if (time < start) break;
                item.Goto(item.duration <= 0f ? 1f : Math.Min(1f, (time - start) / item.duration));
                start += item.duration;
            }
        }
    }

    public class TweenUpdater : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();
        void Update()
        {
            foreach (Tween t in tweens.ToList())
                if (tweens.Contains(t) && t.Advance(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)) tweens.Remove(t);
        }
    }

    public static class DOTween
    {
        static TweenUpdater updater;
        internal static TweenUpdater Updater
        {
            get
            {
                if (updater == null)
                {
                    GameObject go = new GameObject("[DOTween]");
                    Object.DontDestroyOnLoad(go);
                    updater = go.AddComponent<TweenUpdater>();
                }
                return updater;
            }
        }
        internal static T Add<T>(T t) where T : Tween { Updater.tweens.Add(t); return t; }
        internal static Tweener To(Object target, float duration, Func<Action<float>> setup)
        {
            return Add(new Tweener { target = target, duration = duration, setup = setup });
        }

        public static Sequence Sequence() { return Add(new Sequence()); }
        public static int Clear(bool destroy = false)
        {
            int n = Updater.tweens.Count;
            Updater.tweens.Clear();
            return n;
        }
    }

    public static class DOVirtual
    {
        // Runs on unscaled time unless told otherwise, so a call made while paused still comes.
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new Tweener { delay = delay, unscaled = ignoreTimeScale, onComplete = callback, setup = () => t => { } });
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// SetEase ignores its argument, so every tween here runs linear; DOTween applies the ease
        /// it is given and, with none set, eases with OutQuad.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static void Kill(this Tween t) { DOTween.Updater.tweens.Remove(t); }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () =>
            {
                float a = target.color.a;
                return t => { Color c = target.color; c.a = a + (endValue - a) * t; target.color = c; };
            });
        }
        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return DOTween.To(target, duration, () => { Color c = target.color; return t => target.color = Color.Lerp(c, endValue, t); });
        }
        /// <summary>
        /// snapping is ignored here, while DOTween rounds the tweened values to whole numbers when
        /// it is true.
        /// </summary>
        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, duration, () => { Vector2 v = target.sizeDelta; return t => target.sizeDelta = Vector2.Lerp(v, endValue, t); });
        }
        /// <summary>
        /// As with DOSizeDelta, snapping is ignored here; DOTween would round the anchored position
        /// to whole numbers when it is true.
        /// </summary>
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, duration, () => { Vector2 v = target.anchoredPosition; return t => target.anchoredPosition = Vector2.Lerp(v, endValue, t); });
        }
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, duration, () => { Quaternion q = target.rotation; return t => target.rotation = Quaternion.Slerp(q, Quaternion.Euler(endValue), t); });
        }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, duration, () => { Vector3 v = target.localScale; return t => target.localScale = Vector3.Lerp(v, endValue, t); });
        }
    }
}
