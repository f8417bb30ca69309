/*
 * Tells whether the current state on the layer named layerName matches animeName, looking up the
 * layer index by name on every call.
 */
using UnityEngine;

namespace RenteTec.extension
{
    public static class AnimatorExtension
    {
        public static bool currentAnimeNameIs(this Animator animator, string animeName, string layerName)
        {
            int layerIndex = animator.GetLayerIndex(layerName);

            return animator.GetCurrentAnimatorStateInfo(layerIndex).IsName(animeName);
        }
    }
}
