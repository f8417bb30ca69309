/*
 * Extension helpers on Unity components: adding or fetching a component on the owner GameObject,
 * running an action after a delay through a coroutine, and fetching TransformPlus through
 * GameObjectExtension.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


using RenteTec.component;

namespace RenteTec.@extension
{
    public static class ComponentExtension
    {
        /// <summary>
        /// 给compoent所属gameObject添加相应组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="component"></param>
        /// <returns></returns>
        public static T addComponentEx<T>(this UnityEngine.Component component)
             where T : UnityEngine.Component
        {
            return component.gameObject.AddComponent<T>();
        }
        public static T getComponentEx<T>(this UnityEngine.Component component)
            where T : UnityEngine.Component
        {
            var found = component.gameObject.GetComponent<T>();
            // When T is missing this logs an error and pauses the editor with Debug.Break, then
            // still returns the null lookup, so callers get null.
            if (found == null)
            {
                Debug.LogError("find " + typeof(T).Name + " component failed!");
                Debug.Break();
            }
            return component.gameObject.GetComponent<T>();
        }

        /// <summary>
        /// 延迟执行某个方法
        /// </summary>
        /// <param name="component"></param>
        /// <param name="delayInMillSecond"></param>
        /// <param name="action"></param>
        public static void delayRecall(this MonoBehaviour component, int delayInMillSecond, Action action)
        {
            // The coroutine is owned by component, so it stops if that behaviour's GameObject is
            // deactivated or destroyed before the delay ends.
            component.StartCoroutine(_delayRecall(component, delayInMillSecond, action));
        }
        private static IEnumerator _delayRecall(this MonoBehaviour component, int delayInMillSecond, Action action)
        {
            // Milliseconds become seconds, e.g. 1500 gives 1.5 s; WaitForSeconds follows
            // Time.timeScale.
            yield return new WaitForSeconds(delayInMillSecond / 1000f);
            action();
        }
        /// <summary>
        /// 存取得transform的增强组件
        /// 主要是增加了大量的助手变量
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public static TransformPlus getTransformPlus(this Behaviour component)
        {
            return component.gameObject.getTransformPlus();
        }
    }
}
