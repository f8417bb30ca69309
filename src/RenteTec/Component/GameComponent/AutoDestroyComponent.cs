using UnityEngine;
using RenteTec.inherit;

namespace RenteTec.Component.GameComponent
{
   public class AutoDestroyComponent:BaseComponent
    {

        /// <summary>
        /// Schedules this object for destruction after the given seconds; returns this so the call can be
        /// chained after adding the component.
        /// </summary>
        public AutoDestroyComponent startCountdown(float seconds)
        {
            Destroy(gameObject,seconds);
            return this;
        }


    }
}
