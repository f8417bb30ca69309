/*
 * Builds a ray from the camera through the viewport center (0.5, 0.5).
 */
using UnityEngine;

namespace RenteTec.@extension
{
    public static class CameraExtension
    {
        public static Ray centerRay(this Camera camera)
        {
            return camera.ViewportPointToRay(new Vector3(0.5f, 0.5f));
        }
    }
}
