/*
 * Gathers the BaseComponents on this GameObject under one main component: each registered
 * component is inited once and kept in components, and those whose needLoop returns true also go
 * into needLoopComponents. Subclasses register with findAndInitComponent or initAllComponents,
 * then call loopComponents to run loop in registration order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenteTec.inherit;
using RenteTec.extension;
namespace Asserts.scripts.RenteTec.component
{
    public abstract class BaseMainComponent : BaseComponent
    {
        protected List<BaseComponent> components = new List<BaseComponent>();
        protected List<BaseComponent> needLoopComponents = new List<BaseComponent>();
        protected T findAndInitComponent<T>() where T : BaseComponent
        {

            var instance = this.getComponentEx<T>();
            instance.init();
            components.Add(instance);

            if (instance.needLoop())
            {
                needLoopComponents.Add(instance);
            }

            return instance;
        }
        protected void initAllComponents()
        {
            // The array includes this component itself, since it derives from BaseComponent, so
            // its own init and needLoop run here too.
            var components_ = GetComponents<BaseComponent>();


            (new List<BaseComponent>(components_)).ForEach(c =>
            {
                c.init();
                components.Add(c);

                if (c.needLoop())
                {
                    needLoopComponents.Add(c);
                }
            });
        }
        protected void loopComponents()
        {

            needLoopComponents.ForEach(i =>
            {
                i.loop();
            });
        }
    }
}
