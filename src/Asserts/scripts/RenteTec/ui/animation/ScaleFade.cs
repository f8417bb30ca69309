/*
 * Scales a transform between zero and the local scale it had when this fade was built: open grows
 * from zero, and close shrinks to zero.
 */
using System.Linq;
using UnityEngine;
using DG.Tweening;

namespace Asserts.scripts.RenteTec.ui.animation
{
   public class ScaleFade : BaseFade
    {
        private float speed;

        private float maxScale;
        private Vector3 initScale;
        public ScaleFade(float maxScale, float speed, Transform transform, float beforeDelay = 0, float afterDelay = 0) : base(transform, beforeDelay, afterDelay)
        {
            this.maxScale = maxScale;
            initScale = transform.localScale;
            this.speed = speed;
        }

        protected override void playCloseAnimation(Sequence sequence)
        {
            transform.localScale = initScale;
            // speed is the tween duration in seconds; each play first snaps the scale to its start
            // value.
            sequence.Append(transform.DOScale(Vector3.zero, speed));
        }

        protected override void playOpenAnimation(Sequence sequence)
        {
            transform.localScale = Vector3.zero;
            sequence.Append(transform.DOScale(initScale, speed));
        }
    }
}
