/*
 * Rotates the object by speed degrees about direction on every physics step, so speed 2 at a 0.02
 * s step gives 100 degrees per second.
 */
using DG.Tweening;
using UnityEngine;

namespace XUI
{
    public class UIRotate : MonoBehaviour
    {
        public Vector3 direction;
        public float speed;
        public void init()
        {

        }
        private void FixedUpdate()
        {
            transform.Rotate(direction, speed);
        }
    }
}
