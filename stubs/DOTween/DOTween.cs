// Stand-in for DOTween's DOTween class and its hidden updater: creates tweens and steps them every frame.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>Time slack (seconds) under which a tween counts as having reached its end.</summary>
        internal const double Epsilon = 1e-5;

        /// <summary>A new empty sequence, playing from the next update.</summary>
        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.add(s);
            return s;
        }

        /// <summary>Tweens a float from the getter's value when the tween starts to endValue.</summary>
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(null, getter, setter, endValue, duration,
                v => v, (s, e, r, cur) => s + (e - s) * r);
        }

        /// <summary>Tweens an int (rounded) from the getter's value when the tween starts to endValue.</summary>
        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new TweenerCore<int, int, NoOptions>(null, getter, setter, endValue, duration,
                v => v, (s, e, r, cur) => (int)Math.Round(s + (e - s) * (double)r));
        }

        /// <summary>Kills the running tweens whose target is the given object, with complete first sent to
        /// their end (OnComplete called); tweens nested in a sequence belong to the sequence and are not
        /// found. Returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return TweenManager.killTarget(targetOrId, complete);
        }
    }

    /// <summary>The running root tweens, stepped by the hidden updater.</summary>
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent updater;

        internal static void add(Tween t)
        {
            // Created on first use (again if the engine has been cleared), on an object kept across scene loads.
            if (updater == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static int killTarget(object target, bool complete)
        {
            int count = 0;
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || t.sequenceParent != null || !ReferenceEquals(t.target, target)) continue;
                if (complete && !t.isComplete)
                {
                    t.elapsed = t.fullDuration;
                    t.goTo(t.elapsed);
                    t.isComplete = true;
                    t.onComplete?.Invoke();
                }
                t.kill();
                count++;
            }
            return count;
        }

        internal static void update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                try
                {
                    step(t, t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
                }
                catch (Exception e)
                {
                    // As DOTween's safe mode: the failing tween is killed and the others go on.
                    t.kill();
                    Debug.LogException(e);
                }
            }
            tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }

        private static void step(Tween t, float deltaTime)
        {
            if (!t.active || t.sequenceParent != null) return;
            // A tween dies with its target, silently.
            if (t.targetDestroyed)
            {
                t.kill();
                return;
            }
            if (!t.isPlaying) return;
            double full = t.fullDuration;
            t.elapsed += deltaTime;
            bool end = t.elapsed >= full - DOTween.Epsilon;
            if (end) t.elapsed = full;
            t.goTo(t.elapsed);
            if (!t.active || !end) return;
            t.isComplete = true;
            t.isPlaying = false;
            t.onComplete?.Invoke();
            // Auto-kill after completion, unless the callback rewound it.
            if (t.isComplete) t.kill();
        }

        internal static void clear()
        {
            foreach (var t in tweens) t.kill();
            tweens.Clear();
        }
    }

    /// <summary>The hidden behaviour that steps the tweens by the scaled frame time (unscaled for independent ones).</summary>
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            TweenManager.update(Time.deltaTime, Time.unscaledDeltaTime);
        }

        private void OnDestroy()
        {
            TweenManager.clear();
        }
    }
}
