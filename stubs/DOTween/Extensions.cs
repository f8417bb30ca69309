// Stand-in for DOTween's TweenSettingsExtensions and TweenExtensions: settings, sequence building and playback control.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>On a sequence the ease applies to its whole timeline.</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t.active && !t.startupDone && t.sequenceParent == null) t.easeType = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            // Settings are locked once the tween has started or has been nested.
            if (t.active && !t.startupDone && t.sequenceParent == null)
            {
                t.loops = loops;
                t.loopType = loopType;
            }
            return t;
        }

        /// <summary>Sets the target that DOTween.Kill(target) looks for (a sequence has none until given one).</summary>
        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t.active) t.target = target;
            return t;
        }

        /// <summary>With isIndependentUpdate the tween runs on unscaled time, whatever Time.timeScale is.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t.active) t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>Called once, when the tween reaches its end (after its last loop); not when it is killed.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t.active) t.onComplete = action;
            return t;
        }

        /// <summary>Adds the tween at the end of the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.insert(s.duration, t);
            return s;
        }

        /// <summary>Adds the tween at the time of the last tween or interval added.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.insert(s.joinTime, t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.insert(atPosition, t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.appendInterval(interval);
            return s;
        }
    }

    /// <summary>Playback control; a tween nested in a sequence is controlled by its sequence only.</summary>
    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            if (t.active && t.sequenceParent == null) t.isPlaying = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t.active && t.sequenceParent == null && !t.isComplete) t.isPlaying = true;
            return t;
        }

        /// <summary>Puts the tween back at its start (its target at the start values) and pauses it.</summary>
        public static void Rewind(this Tween t)
        {
            if (!t.active || t.sequenceParent != null) return;
            t.isPlaying = false;
            t.isComplete = false;
            t.elapsed = 0;
            t.goTo(0);
        }
    }
}
