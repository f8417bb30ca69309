/*
 * Loads assets from Resources by path and instantiates prefabs at the world origin with no
 * rotation. DebugUtil.checkNull reports a failed load. A result that is not a GameObject is logged
 * with a pause and yields null.
 */
using Asserts.scripts.RenteTec.util;
using UnityEngine;

namespace UnityEngine
{
    public class ResourceUtil
    {
        public static GameObject initPrefab(string resourceName) {
            var res = loadResource(resourceName);
            // A null load also fails this check, so it falls through to the log-and-pause branch.
            if (res is GameObject) {
                return Object.Instantiate((GameObject) res, Vector3.zero, Quaternion.identity);
            } else {
                DebugUtil.logAndPause("the loaded resource is not a prefab");
            }

            return null;
        }

        public static Object loadResource(string resourcePath) {
            var res = Resources.Load(resourcePath);
            DebugUtil.checkNull(res, "load resource " + resourcePath + " failed");
            return res;
        }
    }
}
