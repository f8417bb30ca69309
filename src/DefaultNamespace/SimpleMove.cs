/*
 * Moves a transform back and forth along a line using DOTween. init fixes both endpoints from the
 * current position and, by default, starts toward the min point. Each tween's completion starts
 * the tween toward the other end. stop pauses only the latest tween.
 */
using DG.Tweening;
using UnityEngine;

namespace DefaultNamespace
{
    public class SimpleMove : MonoBehaviour
    {
        private float speed;
        private float min;
        private float max;
        private Vector3 direction;
        private Vector3 minPos;
        private Vector3 maxPos;

        private Tween currentTween;

        public void init(float speed, float min, float max, Vector3 direction, bool autoStart = true)
        {
            this.speed = speed;
            this.min = min;
            this.max = max;
            this.direction = direction;

            // e.g. position (0,0,0), direction (1,0,0), min -2 and max 3 give the endpoints
            // (-2,0,0) and (3,0,0).
            minPos = transform.position + direction * min;
            maxPos = transform.position + direction * max;
            
            if (autoStart)
            {
                moveToMin();
            }
        }

        public void moveToMax()
        {
            // speed is passed to DOMove as the tween duration in seconds, so larger values move
            // more slowly.
            currentTween = transform.DOMove(maxPos, speed).OnComplete(moveToMin);
        }
        
        public void moveToMin()
        {
            currentTween = transform.DOMove(minPos, speed).OnComplete(moveToMax);
        }

        public void stop()
        {
            currentTween.Pause();
        }
    }
}
