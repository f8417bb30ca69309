/*
 * init multiplies the current local scale by upScale and downScale and tweens between the results,
 * speed seconds per leg, for 999 yoyo loops; e.g. scale 1 with 1.2 and 0.8 pulses between 1.2 and
 * 0.8. The results are stored in the public fields, and calling init again multiplies whatever
 * scale is current at that moment.
 */
using UnityEngine;
using DG.Tweening;
namespace XUI
{
    public class UIScale : MonoBehaviour
    {
        public float upScale;
        public float downScale;
        public float speed;
        public Vector3 upScale_;
        public Vector3 downScale_;

        public void init()
        {
            upScale_ = transform.localScale * upScale;
            downScale_ = transform.localScale * downScale;
            Sequence s = DOTween.Sequence();
            s.Append(transform.DOScale(upScale_, speed)).Append(transform.DOScale(downScale_, speed)).SetEase(Ease.Linear).SetLoops(999, LoopType.Yoyo);

        }
    }
}
