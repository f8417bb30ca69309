/*
 * Hooks for BaseMainComponent: init runs once when a component is registered, and loop runs on
 * each loopComponents call when needLoop returns true.
 */
using UnityEngine;

namespace RenteTec.inherit
{
    public abstract class BaseComponent : MonoBehaviour
    {
    
        public virtual void init() { }
        public virtual void loop() { }
        public virtual bool needLoop() { return false; }
    }
}
