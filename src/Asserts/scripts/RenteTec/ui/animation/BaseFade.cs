/*
 * Runs an open or close animation inside a fresh DOTween sequence and calls a callback when the
 * sequence completes. Subclasses append their tweens through playOpenAnimation or
 * playCloseAnimation, and this class adds the delays around them.
 */
using DG.Tweening;
using System;
using UnityEngine;

namespace Asserts.scripts.RenteTec.ui.animation
{
    public abstract class BaseFade
    {
        protected abstract void playCloseAnimation(Sequence sequence);
        protected abstract void playOpenAnimation(Sequence sequence);
        protected Transform transform;
        /// <summary>
        /// 在动画播放之前延时
        /// </summary>
        protected float beforeDelay;
        /// <summary>
        /// 动画播放之后延时
        /// </summary>
        protected float afterDelay;
        public BaseFade(Transform transform, float beforeDelay=0 , float afterDelay=0)
        {
            this.transform = transform;
            this.beforeDelay = beforeDelay;
            this.afterDelay = afterDelay;
        }
        public void playClose(Action recall=null)
        {
            /**
             * 不将sequence做属性,监听OnComplete之类的方法的好处是,
             * KILL掉sequence时不会执行未执行的方法.
             */
            var sequence = DOTween.Sequence();
            // Close appends the animation first and afterDelay after it, so afterDelay only
            // affects close; e.g. a 0.5 s tween with afterDelay 0.2 calls recall at 0.7 s.
            playCloseAnimation(sequence);
            sequence.AppendInterval(afterDelay).OnComplete(() => {
                if (null != recall)
                {
                    recall();
                }
            });
        }
        public void playOpen(Action recall = null)
        {
            var sequence = DOTween.Sequence();
            // beforeDelay is appended ahead of the animation, so it only affects open, and the
            // start pose that playOpenAnimation sets right away is held during the wait.
            sequence.AppendInterval(beforeDelay);
            playOpenAnimation(sequence);
            sequence.OnComplete(() => {
                if (null != recall)
                {
                    recall();
                }
            });
        }
    }
}
