/*
 * Base for UI windows whose open and close run through a BaseFade, by default the shared
 * FadeFactory.defaultFade that plays no animation. setFade must come before open or close to take
 * effect.
 */
using Asserts.scripts.RenteTec.ui.animation;
using System;
using UnityEngine;

namespace Asserts.scripts.RenteTec.ui
{
    public abstract class BaseUI : MonoBehaviour
    {
        private BaseFade fade = FadeFactory.defaultFade;
        
 

        public void setFade(BaseFade fade)
        {
            this.fade = fade;
        }

        public virtual void close(Action action=null,bool autoDestroy=true)
        {
            // action runs only after the fade's sequence completes, and before the GameObject is
            // destroyed.
            fade.playClose(() => {
                if (null != action)
                {
                    action();
                }
                if (autoDestroy)
                {
                    Destroy(gameObject);
                }
            });
        }

        public virtual void open(Action action=null)
        {
            fade.playOpen(action);
        }
    }
}
