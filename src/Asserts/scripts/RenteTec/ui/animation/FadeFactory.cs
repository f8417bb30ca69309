using UnityEngine;

namespace Asserts.scripts.RenteTec.ui.animation
{
   /// <summary>
   /// Factories read the current transform state at construction, which becomes the rest pose.
   /// </summary>
   public class FadeFactory
    {
        /// <summary>
        /// 默认没有效果
        /// </summary>
        public static SimpleFade defaultFade = new SimpleFade(null);


        /// <summary>
        /// 创建移动效果
        /// </summary>
        /// <param name="distance"> 移动多远 </param>
        /// <param name="direction">移动方向</param>
        /// <param name="speed"> 移动速度 </param>
        /// <param name="transform"> 目标</param>
        /// <param name="beforeDelay"> 动画播放前的延时 </param>
        /// <param name="afterDelay"> 动画播放后的延时 </param>
        /// <returns></returns>
        public static BaseFade createMoveFade(int distance, Vector3 direction,float speed,Transform transform, float beforeDelay = 0, float afterDelay = 0)
        {
            // speed is the duration in seconds of DOTween, not a speed.
            return new MoveFade(distance,direction, speed,transform,beforeDelay,afterDelay);
        }

        public static BaseFade createScaleFade(float maxScale , float speed, Transform transform, float beforeDelay = 0, float afterDelay = 0)
        {
            return new ScaleFade(maxScale,speed, transform, beforeDelay, afterDelay);
        }
    }
}
