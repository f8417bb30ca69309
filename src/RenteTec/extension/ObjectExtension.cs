/*
 * Forwards value to DebugUtil.checkNull, prefixing msg with "can't find".
 */
using UnityEngine;

namespace RenteTec.extension
{
    public static class ObjectExtension
    {
        public static void checkNull(this object obj, object value, string msg = "null check failed!") {
            DebugUtil.checkNull(value, "can't find"+msg);
        }
    }
}
