// Stand-in for DOTween (DG.Tweening, a Unity tweening plug-in), written from the callers in src/.
// Tweens run on the stand-in's frame clock: each frame (UnityEngine.Host.Ticking) a tween advances
// by Time.deltaTime; once its duration has passed it sets its end value and runs onComplete.
// Values in between move linearly. A tween whose target has been destroyed is dropped silently.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Full3D
    }

    public abstract class Tween
    {
        private static readonly List<Tween> running = new List<Tween>();

        public TweenCallback onComplete;

        private readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;

        // apply(p) sets the target's value for progress p (0..1); apply(1) sets the end value.
        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
            // Subscribed again on every new tween, in case the host has cleared its subscribers.
            Host.Ticking -= Tick;
            Host.Ticking += Tick;
        }

        private static void Tick()
        {
            foreach (Tween tween in running.ToArray())
            {
                tween.Step(Time.deltaTime);
            }
        }

        private void Step(float deltaTime)
        {
            if (target == null)
            {
                running.Remove(this);
                return;
            }
            elapsed += deltaTime;
            float progress = duration <= 0f || elapsed >= duration ? 1f : elapsed / duration;
            apply(progress);
            if (progress < 1f)
            {
                return;
            }
            running.Remove(this);
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Action<float> apply)
            : base(target, duration, apply)
        {
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
