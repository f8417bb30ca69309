/*
 * Small vector helpers: the offset between two transforms and a random Euler rotation.
 */
using UnityEngine;

namespace Game.Script.Util
{
    public static class Vector3Util
    {
        public static Vector3 Distance(Transform g1, Transform g2)
        {
            // Returns g1 minus g2 as a vector, not a scalar length.
            return (g1.position - g2.transform.position);
        }

        public static Vector3 randomRotation() {
            // The int overload of Random.Range excludes its maximum, so each component is a whole
            // number from -360 to 359.
            var x = Random.Range(-360, 360);
            var y = Random.Range(-360, 360);
            var z = Random.Range(-360, 360);
            return new Vector3(x, y, z);
        }
    }
}
