/*
 * Transform extensions for reading single position axes, handling children, and converting points
 * between world and local space. Child listing and bulk removal walk direct children by index.
 * Removal collects targets first and destroys them afterward, and every removal goes through
 * GameObject.Destroy, so destroyed children still count until the end of the frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenteTec.component;

namespace RenteTec.@extension
{
    public static class TransformExtension
    {
        #region 位置的get，包括globalPos 和 localPos
        /// <summary>
        /// transform的localPosition的X
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        public static float getLocalX(this Transform transform)
        {
            return transform.localPosition.x;
        }

        /// <summary>
        /// transform的localPosition的Y
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        public static float getLocalY(this Transform transform)
        {
            return transform.localPosition.y;
        }

        /// <summary>
        /// transform的localPosition的Z
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        public static float getLocalZ(this Transform transform)
        {
            return transform.localPosition.z;
        }

        /// <summary>
        /// 获取世界坐标的X
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        public static float getWorldX(this Transform transform)
        {
            return transform.position.x;
        }

        /// <summary>
        /// 获取世界坐标的Y
        /// </summary> 
        /// <param name="transform"></param>	
        /// <returns></returns>
        public static float getWorldY(this Transform transform)
        {
            return transform.position.y;
        }

        /// <summary>
        /// 获取世界坐标的Z
        /// </summary>
        /// <returns>The world Z.</returns>
        /// <param name="transform">Transform.</param>
        public static float getWorldZ(this Transform transform)
        {
            return transform.position.z;
        }
        #endregion

        #region 子节点和父节点的操作

        /// <summary>
        /// 添加子节点
        /// </summary>
        /// <param name="transform">父节点</param>
        /// <param name="child">子节点</param>
        /// <param name="keepGlobalPos">是否保持原有的世界坐标（默认：false）</param>
        /// <returns></returns>
        public static Transform addChild(this Transform transform, Transform child, bool keepGlobalPos = false)
        {
            // With keepGlobalPos false the child keeps its local position, rotation and scale, so
            // it moves with its new parent; true keeps its world pose instead.
            child.SetParent(transform, keepGlobalPos);
            return child;
        }


        /// <summary>
        /// Only direct children are visited, in sibling order, and a null filter takes all of them;
        /// e.g. children A, B, C with filter c =&gt; c.name != "B" give [A, C].
        /// </summary>
        public static List<Transform> getAllChilds(this Transform transform, Func<Transform, bool> filter = null)
        {

            List<Transform> result = new List<Transform>();
            for (int i = 0; i < transform.getChildNum(); i++)
            {



                var child = transform.getChildAt(i);
                if (null != filter)
                {
                    if (filter(child))
                    {
                        result.Add(child);
                    }
                }
                else
                {
                    result.Add(child);
                }


            }
            return result;
        }

        public static TransformPlus getTransformPlus(this Transform transform)
        {
            return transform.gameObject.getTransformPlus();
        }

        public static bool contains(this Transform transform, Transform child)
        {
            // IsChildOf also returns true for deeper descendants and for transform itself.
            return child.IsChildOf(transform);
        }

        /// <summary>
        /// 获取 name 的子节点
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="name"> 子节点名称，当有多个子节点的名称相同时 请随机获取其中一个 </param>
        /// <returns></returns>
        public static Transform getChildByName(this Transform transform, String name)
        {
            // Find matches direct children by name, or descendants by a slash-separated path; a
            // null result is passed to DebugUtil.checkNull and then returned.
            var findTrans = transform.Find(name);
            DebugUtil.checkNull(findTrans, "find child " + name + " failed");
            return findTrans;
        }

        /// <summary>
        /// 删除子节点
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="child"></param>
        public static void removeChild(this Transform transform, Transform child)
        {
            // Destroy is deferred to the end of the frame, so the child is still counted in
            // childCount until then.
            GameObject.Destroy(child.gameObject);
        }

        /// <summary>
        /// 移除指定名称的孩子
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="name"></param>
        public static void removeChildByName(this Transform transform, String name)
        {
            // If getChildByName returns null for a missing name, reading .gameObject throws
            // NullReferenceException.
            GameObject.Destroy(getChildByName(transform, name).gameObject);
        }

        /// <summary>
        /// 获取 子节点总数
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        public static int getChildNum(this Transform transform)
        {
            return transform.childCount;
        }

        /// <summary>
        /// 获取 子节点 位于 索引为 index 的 Transform
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="index"> 范围 ：从0 到 childCount-1 </param>
        /// <returns></returns>
        public static Transform getChildAt(this Transform transform, int index)
        {
            // GetChild throws when index is outside 0 to childCount-1.
            return transform.GetChild(index);
        }

        public static void removeAllChild(this Transform transform, Func<Transform, bool> filter = null, Action<Transform> beforeRemoveAction = null)
        {
            // Targets are gathered before any Destroy, so the filter sees each child once; since
            // Destroy is deferred, childCount stays the same during this loop anyway.
            List<Transform> removeTargets = new List<Transform>();
            for (int i = 0; i < transform.getChildNum(); i++)
            {

                var child = transform.getChildAt(i);
                if (null != filter)
                {
                    if (filter(child))
                    {
                        removeTargets.Add(child);
                    }
                }
                else
                {
                    removeTargets.Add(child);
                }

            }
            // Targets are handled in sibling order, and beforeRemoveAction sees each child while
            // it is still intact.
            while (removeTargets.Count > 0)
            {
                if (null != beforeRemoveAction)
                {
                    beforeRemoveAction(removeTargets[0]);
                }
                GameObject.Destroy(removeTargets[0].gameObject);
                removeTargets.RemoveAt(0);
            }

        }

        public static int getChildIndex(this Transform transform, Transform child)
        {
            // The index comes from child alone, as its position among its own parent's children.
            return child.GetSiblingIndex();
        }
        #endregion


        public static Vector3 globalToLocal(this Transform transform, Vector3 vector3)
        {
            // Applies the inverse of position, rotation and scale: an unrotated, unscaled
            // transform at (10,0,0) maps world (12,0,0) to local (2,0,0).
            return transform.InverseTransformPoint(vector3);
        }

        public static Vector3 localToGlobal(this Transform transform, Vector3 vector3)
        {
            // This is the inverse of globalToLocal: the same transform maps local (2,0,0) back to
            // world (12,0,0).
            return transform.TransformPoint(vector3);
        }



    }
}
