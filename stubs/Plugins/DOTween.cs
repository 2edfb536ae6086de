// Stand-in for the DOTween plug-in (DG.Tweening): linear tweens and sequences stepped by a hidden runner each frame.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// DOTween also has LoopType.Incremental, which this stub lacks.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    /// <summary>A tween or a sequence: its place on the timeline of all loops, its play state and callbacks.</summary>
    public abstract class Tween
    {
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool autoKill = true, relative, isBackwards, isPlaying = true, isComplete, active = true, started;
        internal float fullPosition;
        internal Sequence owner;
        internal TweenCallback onComplete, onStepComplete;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        internal abstract void Startup();
        internal abstract void Apply(float fraction);
        internal abstract bool TargetGone();

        /// <summary>Moves to a place on the loops' timeline, applies it and fires the step and complete callbacks.</summary>
        internal void Goto(float to)
        {
            if (!started) { started = true; Startup(); }
            bool wasComplete = isComplete;
            float from = fullPosition, end = FullDuration;
            fullPosition = Mathf.Clamp(to, 0f, end);
            float now = LoopsAt(fullPosition), before = LoopsAt(from);
            int loop = (int)Math.Floor(now);
            float fraction = duration > 0f ? Mathf.Clamp01(now - loop) : 1f;
            if (loops >= 0 && loop >= loops) { loop = loops - 1; fraction = 1f; }
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - fraction : fraction);
            isComplete = loops >= 0 && fullPosition >= end;
            int steps = duration <= 0f ? (isComplete && !wasComplete ? 1 : 0)
                : now > before ? (int)Math.Floor(now) - (int)Math.Floor(before)
                : now < before ? (int)Math.Ceiling(before) - (int)Math.Ceiling(now) : 0;
            for (int i = 0; i < steps; i++) if (onStepComplete != null) onStepComplete();
            if (isComplete && !wasComplete)
            {
                if (owner == null) isPlaying = false;
                if (onComplete != null) onComplete();
                if (autoKill && owner == null) this.Kill();
            }
            if (isBackwards && fullPosition <= 0f && owner == null) isPlaying = false;
        }

        /// <summary>Loops done at a place on the timeline, snapped to whole loops against float drift.</summary>
        float LoopsAt(float position)
        {
            if (duration <= 0f) return 0f;
            float q = position / duration, r = (float)Math.Round(q);
            return Math.Abs(q - r) < 1e-4f ? r : q;
        }

        /// <summary>One frame of a playing top-level tween; safe mode: a gone target or a failing setter kills it.</summary>
        internal void Step(float dt)
        {
            if (!active || !isPlaying) return;
            try
            {
                if (TargetGone()) { this.Kill(); return; }
                Goto(fullPosition + (isBackwards ? -dt : dt));
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: a tween was killed by an error in it: " + e);
                this.Kill();
            }
        }
    }

    /// <summary>A tween of one value from its getter to an end value, through its setter.</summary>
    public class Tweener : Tween
    {
        internal object target;
        internal Action startup;
        internal Action<float> apply;

        internal override void Startup() { startup(); }
        internal override void Apply(float fraction) { if (!TargetGone()) apply(fraction); }
        internal override bool TargetGone() { return target is UnityEngine.Object o && o == null; }

        /// <summary>Start values are read when the tween starts; relative makes the end start + value.</summary>
        internal static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            Tweener t = new Tweener { target = target, duration = duration };
            T start = default(T), end = endValue;
            t.startup = () => { start = getter(); end = t.relative ? add(start, endValue) : endValue; };
            t.apply = f => setter(lerp(start, end, f));
            DOTween.Add(t);
            return t;
        }
    }

    /// <summary>Child tweens placed on one timeline; children start (read their start values) when the sequence reaches them.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> children = new List<KeyValuePair<float, Tween>>();
        float lastStart;

        public Sequence Append(Tween t) { return Insert(duration, t); }

        public Sequence Join(Tween t) { return Insert(lastStart, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            if (t == null || !t.active || t.owner != null) return this;
            DOTween.Remove(t);
            t.owner = this;
            t.isPlaying = false;
            children.Add(new KeyValuePair<float, Tween>(atPosition, t));
            lastStart = atPosition;
            duration = Math.Max(duration, atPosition + t.FullDuration);
            return this;
        }

        internal override void Startup() { }

        internal override void Apply(float fraction)
        {
            float time = fraction * duration;
            foreach (KeyValuePair<float, Tween> c in children)
            {
                float local = time - c.Key;
                if (!c.Value.started && local < 0f) continue;
                c.Value.Goto(Mathf.Clamp(local, 0f, c.Value.FullDuration));
            }
        }

        internal override bool TargetGone()
        {
            foreach (KeyValuePair<float, Tween> c in children) if (c.Value.TargetGone()) return true;
            return false;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Runner runner;

        /// <summary>
        /// All three arguments are ignored here, while DOTween's Init applies them; this stub never
        /// recycles tweens, and its Step always acts as safe mode does.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return ShortcutExtensions.Float(null, getter, setter, endValue, duration);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return ShortcutExtensions.Vector(null, getter, setter, endValue, duration);
        }

        internal static void Add(Tween t)
        {
            lock (tweens) tweens.Add(t);
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
        }

        internal static void Remove(Tween t) { lock (tweens) tweens.Remove(t); }

        /// <summary>Steps every live top-level tween by the frame's time.</summary>
        internal sealed class Runner : MonoBehaviour
        {
            void Update()
            {
                Tween[] now;
                lock (tweens) now = tweens.ToArray();
                foreach (Tween t in now) t.Step(Time.deltaTime);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            if (t != null && t.active) t.autoKill = autoKillOnCompletion;
            return t;
        }

        /// <summary>The end value becomes start + end value.</summary>
        public static T SetRelative<T>(this T t) where T : Tween
        {
            if (t != null && t.active && !t.started) t.relative = true;
            return t;
        }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && t.active && !t.started) { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; }
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onComplete = action;
            return t;
        }

        /// <summary>Fires at the end of each loop and, playing backwards, on reaching the start.</summary>
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onStepComplete = action;
            return t;
        }
    }

    /// <summary>Controls; like DOTween's, they do nothing on a null or killed tween.</summary>
    public static class TweenExtensions
    {
        public static void PlayForward(this Tween t)
        {
            if (t == null || !t.active) return;
            if (t.isComplete) { t.isBackwards = false; t.isPlaying = false; return; }
            t.isBackwards = false;
            t.isPlaying = true;
        }

        /// <summary>At the start already, it only pauses.</summary>
        public static void PlayBackwards(this Tween t)
        {
            if (t == null || !t.active) return;
            if (t.fullPosition <= 0f) { t.isPlaying = false; return; }
            t.isBackwards = true;
            t.isPlaying = true;
        }

        public static bool IsBackwards(this Tween t) { return t != null && t.active && t.isBackwards; }

        /// <summary>False for a killed tween, as in DOTween.</summary>
        public static bool IsComplete(this Tween t) { return t != null && t.active && t.isComplete; }

        public static void Kill(this Tween t)
        {
            if (t == null || !t.active) return;
            t.active = false;
            t.isPlaying = false;
            DOTween.Remove(t);
        }

        /// <summary>With all loops.</summary>
        public static float Duration(this Tween t) { return t == null ? 0f : t.FullDuration; }
    }

    /// <summary>The shortcuts on engine objects; each tween's target is the object, so it stops when the object is destroyed.</summary>
    public static class ShortcutExtensions
    {
        internal static Tweener Float(UnityEngine.Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            // Values move linearly with time here; DOTween eases its tweens by default (OutQuad)
            // and offers SetEase, which this stub lacks.
            return Tweener.Make(target, getter, setter, endValue, duration, (a, b, f) => a + (b - a) * f, (a, b) => a + b);
        }

        internal static Tweener Vector(UnityEngine.Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Tweener.Make(target, getter, setter, endValue, duration, (a, b, f) => a + (b - a) * f, (a, b) => a + b);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration);
        }

        /// <summary>
        /// Snapping is ignored in this stub, while DOTween rounds the moved values to whole numbers
        /// when it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localPosition.z, z => { Vector3 p = target.localPosition; p.z = z; target.localPosition = p; }, endValue, duration);
        }

        /// <summary>Interpolates the Euler angles.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            // DOTween's default rotate mode takes the shortest way to each angle; this stub moves
            // the raw Euler values, so a tween from 350 to 10 turns 340 degrees back instead of 20
            // forward.
            return Vector(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localScale.y, y => { Vector3 s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);
        }

        /// <summary>Tweens the alpha of the graphic's color (Text, Image).</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Float(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration);
        }
    }
}
