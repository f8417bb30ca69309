// Stand-in for DOTween's Tween, Tweener, Sequence, Ease, LoopType and TweenCallback: the timeline of a tween (loops, ease, nesting).
using System;
using System.Collections.Generic;
using System.Linq;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>The eases the scripts name, plus OutQuad, DOTween's default for tweeners.</summary>
    public enum Ease { Linear, InCubic, OutQuad }

    public enum LoopType { Yoyo }

    /// <summary>A tweener or a sequence. Root tweens are stepped by the manager; nested ones by their sequence.</summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal Ease easeType = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        /// <summary>Stepped by unscaled time (SetUpdate(true)).</summary>
        internal bool isIndependentUpdate;
        internal Sequence sequenceParent;
        /// <summary>Time played (root tweens), loops included.</summary>
        internal double elapsed;

        internal double fullDuration => (double)duration * loops;

        internal bool targetDestroyed => target is UnityEngine.Object o && o == null;

        /// <summary>Puts the tween at the given time (loops included): the first call captures the start values.</summary>
        internal void goTo(double time)
        {
            int loop;
            double loopTime;
            if (time >= fullDuration)
            {
                loop = loops - 1;
                loopTime = duration;
            }
            else
            {
                loop = (int)(time / duration);
                loopTime = time - loop * (double)duration;
            }
            float ratio = duration > 0 ? (float)(loopTime / duration) : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) ratio = 1f - ratio;
            if (!startupDone)
            {
                startupDone = true;
                startup();
            }
            apply(loop, Easing.evaluate(easeType, ratio));
        }

        internal virtual void startup() { }

        /// <summary>Applies the eased ratio (0 = start, 1 = end) of the given loop.</summary>
        internal abstract void apply(int loop, float easedRatio);

        internal virtual void kill()
        {
            active = false;
            isPlaying = false;
        }
    }

    /// <summary>A tween that animates one value.</summary>
    public abstract class Tweener : Tween
    {
    }

    /// <summary>A group of tweens on one timeline (Append, Join, Insert, AppendInterval).</summary>
    public sealed class Sequence : Tween
    {
        private List<(float start, Tween tween)> items = new List<(float, Tween)>();
        private float lastInsertTime;
        private int lastLoop;
        private double lastPosition;

        internal Sequence()
        {
            // Sequences are linear unless SetEase is called on them, whatever the default ease.
            easeType = Ease.Linear;
        }

        internal void insert(float atPosition, Tween t)
        {
            // As in DOTween: nothing can be added once the sequence has started, and a tween nests only once.
            if (startupDone || !active || t == null || !t.active || t.sequenceParent != null || t == this) return;
            t.sequenceParent = this;
            t.isPlaying = false;
            items.Add((atPosition, t));
            lastInsertTime = atPosition;
            duration = Math.Max(duration, atPosition + (float)t.fullDuration);
        }

        internal float joinTime => lastInsertTime;

        internal void appendInterval(float interval)
        {
            if (startupDone || !active) return;
            lastInsertTime = duration;
            duration += interval;
        }

        internal override void startup()
        {
            items = items.OrderBy(i => i.start).ToList();
            lastLoop = 0;
            lastPosition = 0;
        }

        internal override void apply(int loop, float easedRatio)
        {
            // Loop boundaries crossed since the last update are played through first.
            while (lastLoop < loop)
            {
                double end = isBackward(lastLoop) ? 0 : duration;
                cycle(lastPosition, end);
                lastPosition = end;
                lastLoop++;
            }
            while (lastLoop > loop)
            {
                double start = isBackward(lastLoop) ? duration : 0;
                cycle(lastPosition, start);
                lastPosition = start;
                lastLoop--;
            }
            double position = (double)easedRatio * duration;
            cycle(lastPosition, position);
            lastPosition = position;
        }

        private bool isBackward(int loop) => loopType == LoopType.Yoyo && loop % 2 == 1;

        /// <summary>Moves the timeline from one position to another: the nested tweens in between are put at their times.</summary>
        private void cycle(double from, double to)
        {
            if (to >= from)
            {
                foreach (var (start, t) in items)
                {
                    if (start > to) break;
                    if (start + t.fullDuration < from) continue;
                    play(t, to - start);
                    if (!active) return;
                }
            }
            else
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    var (start, t) = items[i];
                    if (start > from || start + t.fullDuration < to) continue;
                    play(t, to - start);
                    if (!active) return;
                }
            }
        }

        private static void play(Tween t, double time)
        {
            if (!t.active) return;
            // A nested tween whose target is gone is dropped; the sequence goes on without it.
            if (t.targetDestroyed)
            {
                t.kill();
                return;
            }
            double full = t.fullDuration;
            if (time >= full - DOTween.Epsilon) time = full;
            if (time < 0) time = 0;
            bool wasComplete = t.isComplete;
            t.goTo(time);
            t.isComplete = time >= full;
            if (t.isComplete && !wasComplete) t.onComplete?.Invoke();
        }

        internal override void kill()
        {
            base.kill();
            foreach (var (_, t) in items) t.kill();
        }
    }

    internal static class Easing
    {
        internal static float evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InCubic: return t * t * t;
                default: return -t * (t - 2f);
            }
        }
    }
}
