/*
 * Base for states held by a ComState: subclasses supply enter, during, exit and flip, and a state
 * reaches its game object through host, which reads comState.host, so comState must be assigned
 * before host is read.
 */
using Asserts.scripts.gameScript.gameObject;
using Asserts.scripts.gameScript.gameObject.baseComponent;
using System;

namespace RenteTec.Component.StateMachine
{
    public abstract  class AbstractState
    {
        /// <summary>
        /// state属于哪个组件
        /// </summary>
        public ComState comState;
        /// <summary>
        /// state里面可以直接访问 actor属于的游戏对象
        /// </summary>
        public virtual BaseEntity host
        {
            get { return comState.host; }
        }

        public abstract void enter();
        public abstract void during();

        public abstract void exit();

        public abstract void flip();
        public virtual string name
        {
            get { return GetType().Name; }
        }
        /// <summary>
        /// 类型一样,且名字一样 我们就认为状态是一样的
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            // The default name is the class name, so two instances of the same class compare equal
            // unless name is overridden; this is a separate method, so == and collections still
            // use reference equality.
            return name == ((AbstractState)obj).name;
        }

        public override string ToString()
        {
            return name;
        }
    }
 

}
