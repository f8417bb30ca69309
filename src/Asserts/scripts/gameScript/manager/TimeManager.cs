using System;
using DG.Tweening;
using gameScript.manager;
using UnityEngine;

namespace Asserts.scripts.gameScript.manager
{
    public class TimeManager : BaseManager
    {
        public TimeManager()
        {
        }

        public override void init()
        {
        }

        public override void loop()
        {
        }

        public override bool needLoop()
        {
            return false;
        }

        public override void reset()
        {
        }

        /// <summary>
        /// speed is the tween duration; the tween drives Time.timeScale itself, so it runs on
        /// unscaled time. action must not be null.
        /// </summary>
        public void tweenTimeScale(float target, float speed, Action action)
        {
            DOTween.To(() => Time.timeScale, i => Time.timeScale = i, target, speed).SetUpdate(true)
                .OnComplete(() => { action(); });
        }
    }
}
