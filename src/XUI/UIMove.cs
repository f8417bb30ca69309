/*
 * Once init is called, bobs the object between local Y values upY and downY, with each leg taking
 * speed seconds; the sequence yoyos for 999 loops.
 */
using DG.Tweening;
using UnityEngine;

namespace XUI
{
    public class UIMove : MonoBehaviour
    {
        public float upY;
        public float downY;
        public float speed;
        public void init()
        {
            Sequence s = DOTween.Sequence();
            s.Append(transform.DOLocalMoveY(upY, speed)).Append(transform.DOLocalMoveY(downY, speed)).SetEase(Ease.Linear).SetLoops(999, LoopType.Yoyo);
        }
    }
}
