// Stand-in for the DOTween tweening library (DG.Tweening), written from the calls the game's
// scripts make; not DOTween's code. Tweens are linear (Ease is accepted and ignored) and are
// stepped by Engine.Frame after Update.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad, OutCubic, InBack, OutBack, OutBounce }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast }
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float delay, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool paused, killed, inSequence;
        internal TweenCallback onComplete;

        internal abstract float Duration { get; }
        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : delay + Duration * loops; } }

        /// <summary>Puts the tween's value where it is at time t from its start (delay included).</summary>
        internal abstract void Goto(float t);

        /// <summary>Moves a playing, top-level tween on by dt; completes it after its last loop.</summary>
        internal void Step(float dt)
        {
            if (killed || paused) return;
            position += dt;
            Goto(position);
            if (!killed && position >= FullDuration) Complete();
        }

        internal void Complete()
        {
            killed = true;
            if (onComplete != null) Engine.Guard(() => onComplete());
        }

        public Tween Play() { paused = false; return this; }
        public Tween Pause() { paused = true; return this; }
        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete && loops >= 0) { Goto(FullDuration); Complete(); }
            killed = true;
        }
    }

    public class Tweener : Tween
    {
        internal readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action capture;
        readonly Action<float> apply;
        bool captured;

        internal Tweener(UnityEngine.Object target, float duration, Action capture, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.capture = capture;
            this.apply = apply;
        }

        internal override float Duration { get { return duration; } }

        internal override void Goto(float t)
        {
            if (target == null) { killed = true; return; }
            t -= delay;
            if (t < 0f) return;
            if (!captured) { captured = true; capture(); }
            int loop;
            float frac;
            if (duration <= 0f) { loop = Math.Max(0, loops - 1); frac = 1f; }
            else if (loops >= 0 && t >= duration * loops) { loop = loops - 1; frac = 1f; }
            else { loop = (int)(t / duration); frac = (t - loop * duration) / duration; }
            // Incremental loops replay exactly like Restart here, whereas DOTween adds the full
            // change again on each new loop.
            if (loopType == LoopType.Yoyo && loop % 2 == 1) frac = 1f - frac;
            apply(frac);
        }
    }

    /// <summary>One timeline of tweens and callbacks.</summary>
    public sealed class Sequence : Tween
    {
        class Entry { public float at; public Tween tween; public TweenCallback callback; public bool done; }
        readonly List<Entry> entries = new List<Entry>();
        float duration;
        int loop;

        internal override float Duration { get { return duration; } }

        public Sequence Append(Tween t) { Add(duration, t); duration += t.FullDuration; return this; }
        public Sequence Insert(float atPosition, Tween t) { Add(atPosition, t); duration = Math.Max(duration, atPosition + t.FullDuration); return this; }
        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            entries.Add(new Entry { at = atPosition, callback = callback });
            duration = Math.Max(duration, atPosition);
            return this;
        }
        public Sequence PrependInterval(float interval)
        {
            foreach (Entry e in entries) e.at += interval;
            duration += interval;
            return this;
        }

        void Add(float at, Tween t)
        {
            DOTween.tweens.Remove(t);
            t.inSequence = true;
            entries.Add(new Entry { at = at, tween = t });
        }

        internal override void Goto(float t)
        {
            t -= delay;
            if (t < 0f) return;
            // A sequence's loopType is ignored here, so every loop replays forward, whereas
            // DOTween plays the odd loops of a Yoyo sequence backwards.
            int target = duration <= 0f ? 0 : (int)(t / duration);
            if (loops >= 0) target = Math.Min(target, Math.Max(0, loops - 1));
            while (loop < target)
            {
                GotoLocal(duration);
                foreach (Entry e in entries) e.done = false;
                loop++;
            }
            GotoLocal(Math.Min(duration, t - loop * duration));
        }

        void GotoLocal(float local)
        {
            foreach (Entry e in entries.ToArray())
            {
                if (e.done || local < e.at || killed) continue;
                if (e.callback != null)
                {
                    e.done = true;
                    Engine.Guard(() => e.callback());
                }
                else if (!e.tween.killed)
                {
                    e.tween.Goto(local - e.at);
                    if (local - e.at >= e.tween.FullDuration)
                    {
                        e.done = true;
                        if (e.tween.onComplete != null) Engine.Guard(() => e.tween.onComplete());
                    }
                }
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence() { return Add(new Sequence()); }

        internal static T Add<T>(T t) where T : Tween { tweens.Add(t); return t; }

        internal static void Step(float dt)
        {
            foreach (Tween t in tweens.ToArray()) if (!t.inSequence) t.Step(dt);
            tweens.RemoveAll(t => t.killed);
        }

        internal static void Clear()
        {
            foreach (Tween t in tweens) t.killed = true;
            tweens.Clear();
        }

        internal static Tweener To(UnityEngine.Object target, float duration, Action capture, Action<float> apply)
        {
            return Add(new Tweener(target, duration, capture, apply));
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Ease is ignored in this stub, so every tween runs linearly, unlike DOTween, which
        /// applies the chosen ease and uses OutQuad by default.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float f) { return a + (b - a) * f; }

        /// <summary>Kills the running tweens of that target; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            int count = 0;
            foreach (Tween t in DOTween.tweens.ToArray())
            {
                if (t is Tweener tweener && tweener.target == target && !t.killed) { t.Kill(complete); count++; }
            }
            return count;
        }

        /// <summary>
        /// snapping is ignored in this stub, here and in the DOAnchorPos methods below, whereas
        /// DOTween rounds the tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return DOTween.To(target, duration, () => from = target.position.y, f =>
            {
                Vector3 p = target.position;
                target.position = new Vector3(p.x, Lerp(from, endValue, f), p.z);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.To(target, duration, () => from = target.localScale, f => target.localScale = new Vector3(
                Lerp(from.x, endValue, f), Lerp(from.y, endValue, f), Lerp(from.z, endValue, f)));
        }

        /// <summary>Each angle takes the short way round.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = Vector3.zero, to = Vector3.zero;
            float Near(float a, float b) { float d = ((b - a) % 360f + 540f) % 360f - 180f; return a + d; }
            return DOTween.To(target, duration, () =>
            {
                from = target.eulerAngles;
                to = new Vector3(Near(from.x, endValue.x), Near(from.y, endValue.y), Near(from.z, endValue.z));
            }, f => target.eulerAngles = new Vector3(Lerp(from.x, to.x, f), Lerp(from.y, to.y, f), Lerp(from.z, to.z, f)));
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 from = Vector2.zero;
            return DOTween.To(target, duration, () => from = target.anchoredPosition,
                f => target.anchoredPosition = new Vector2(Lerp(from.x, endValue.x, f), Lerp(from.y, endValue.y, f)));
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return DOTween.To(target, duration, () => from = target.anchoredPosition.x,
                f => target.anchoredPosition = new Vector2(Lerp(from, endValue, f), target.anchoredPosition.y));
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return DOTween.To(target, duration, () => from = target.anchoredPosition.y,
                f => target.anchoredPosition = new Vector2(target.anchoredPosition.x, Lerp(from, endValue, f)));
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = 0f;
            return DOTween.To(target, duration, () => from = target.alpha, f => target.alpha = Lerp(from, endValue, f));
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            float from = 0f;
            return DOTween.To(target, duration, () => from = target.fillAmount, f => target.fillAmount = Lerp(from, endValue, f));
        }
    }
}
