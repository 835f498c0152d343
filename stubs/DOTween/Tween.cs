// Stand-in for DOTween (the library is not available here): tweens advanced once a frame (EngineHost.OnFrame, Time.deltaTime).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            if (!hooked) { hooked = true; EngineHost.OnFrame += Update; }
            running.Add(t);
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in running.ToArray())
                if (!t.Step(dt)) running.Remove(t);
        }
    }

    // Waits its delay, then calls OnStart, eases its progress for `duration` seconds, then calls
    // OnComplete and stops. A tween whose target has been destroyed stops without OnComplete.
    public class Tween
    {
        internal float duration, delay, waited, elapsed;
        internal Ease ease;
        internal TweenCallback onStart, onComplete;
        bool started;

        internal Tween() { }
        internal virtual bool Alive() { return true; }
        internal virtual void Begin() { }
        internal virtual void Apply(float eased) { }

        internal bool Step(float dt)
        {
            if (!Alive()) return false;
            if (waited < delay)
            {
                waited += dt;
                if (waited < delay) return true;
                dt = waited - delay;
            }
            if (!started)
            {
                started = true;
                Begin();
                Call(onStart);
                if (!Alive()) return false;
            }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1f, elapsed / duration);
            Apply(Evaluate(ease, t));
            if (t < 1) return true;
            Call(onComplete);
            return false;
        }

        static void Call(TweenCallback cb)
        {
            try { if (cb != null) cb(); }
            catch (Exception e) { Debug.LogError(e); }
        }

        internal static float Evaluate(Ease e, float t)
        {
            float u = 1 - t;
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return (float)(1 - Math.Cos(t * Math.PI)) / 2;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * u * u;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - u * u * u;
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - 4 * u * u * u;
                default: return 1 - u * u; // OutQuad, DOTween's default (also for Unset)
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener() { }
    }

    /// <summary>
    /// This stub's Sequence has an empty body, unlike DOTween's, which groups other tweens and
    /// plays them in order; here it holds no tweens and, like a bare Tween, only waits out its
    /// delay and duration and calls its callbacks.
    /// </summary>
    public sealed class Sequence : Tween
    {
        internal Sequence() { }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        // Path tweens only: turns the target toward the point `lookAhead` (0..1 of the path) ahead.
        public static Tweener SetLookAt(this Tweener t, float lookAhead)
        {
            PathTweener p = t as PathTweener;
            if (p != null) p.lookAhead = lookAhead;
            return t;
        }
    }
}
