/*
 * A fade that appends no tweens, so each sequence holds only zero-length delays; its transform may
 * be null because nothing reads it.
 */
using DG.Tweening;
using UnityEngine;


namespace Asserts.scripts.RenteTec.ui.animation
{
    public class SimpleFade : BaseFade
    {
        public SimpleFade(Transform target) : base(target,0,0)
        {
           
        }

        protected override void playCloseAnimation(Sequence sequence)
        {
            
        }

        protected override void playOpenAnimation(Sequence sequence)
        {
           
        }
    }
}
