/*
 * Slides a transform along direction: open starts distance behind the position the transform had
 * when this fade was built and moves back to it, and close starts there and moves distance ahead.
 */
using DG.Tweening;
using UnityEngine;

namespace Asserts.scripts.RenteTec.ui.animation
{
    public class MoveFade : BaseFade
    {
        private float distance;
        private Vector3 direction;
        private Vector3 minPos;
        private Vector3 maxPos;
        private float speed;
        private Vector3 centerPos;
        public MoveFade(int distance,Vector3 direction,float speed,Transform transform,float beforeDelay = 0, float afterDelay = 0) : base(transform,beforeDelay,afterDelay)
        {
            centerPos = transform.localPosition;
            this.distance = distance;
            this.direction = direction;
            this.speed = speed;
            // For example, center (0,0,0), direction (1,0,0) and distance 100 give minPos
            // (-100,0,0) and maxPos (100,0,0); direction is not normalized, so its length scales
            // the distance.
            minPos = (centerPos) + direction * -distance;
            maxPos = (centerPos) + direction * distance;
        }

        protected override void playCloseAnimation(Sequence sequence)
        {
            transform.localPosition = centerPos;
            // speed is passed as the tween duration in seconds, not as a rate.
            sequence.Append(transform.DOLocalMove(maxPos, speed));
        }

        protected override void playOpenAnimation(Sequence sequence)
        {
            transform.localPosition = minPos;
            sequence.Append(transform.DOLocalMove(centerPos, speed));

        }
    }
}
