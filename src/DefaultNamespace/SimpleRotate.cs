/*
 * Spins a transform on each physics step once init has supplied speed and axis, until stop is
 * called.
 */
using UnityEngine;

namespace DefaultNamespace
{
    public class SimpleRotate : MonoBehaviour
    {
        private float speed;
        private Vector3 direction;
        private bool rotate = false;

        public void init(float speed, Vector3 direction)
        {
            this.speed = speed;
            this.direction = direction;
            rotate = true;
        }

        private void FixedUpdate()
        {
            if (rotate)
            {
                // Rotates by speed times direction degrees per fixed step, so the rate depends on
                // the fixed timestep.
                transform.Rotate(speed * direction);
            }
        }

        public void stop()
        {
            rotate = false;
        }
    }
}
