/*
 * A MonoBehaviour that exposes the attached Transform's position, scale and Euler angles as
 * single-axis properties, plus world sizes taken from the Renderer. Each setter reads the current
 * vector, changes one component and writes the whole vector back, because Vector3 is a struct and
 * Transform returns copies.
 */
using UnityEngine;

namespace RenteTec.component
{
   public class TransformPlus : MonoBehaviour
    {
        public float localRY
        {
            // Rebuilds the local Euler angles keeping x and z; Unity reports the angles normalized
            // to 0–360, so the getter gives 350 after setting -10.
            set { transform.localEulerAngles = new Vector3() { y = value, x = transform.localEulerAngles.x, z = transform.localEulerAngles.z }; }
            get { return transform.localEulerAngles.y; }
        }

        public float localRX
        {
            set { transform.localEulerAngles = new Vector3() { x = value, z = transform.localEulerAngles.z, y = transform.localEulerAngles.y }; }
            get { return transform.localEulerAngles.x; }
        }

        public float localRZ
        {
            set { transform.localEulerAngles = new Vector3() { z = value, x = transform.localEulerAngles.x, y = transform.localEulerAngles.y }; }
            get { return transform.localEulerAngles.z; }
        }



        public float worldY { set { Vector3 tmp = worldPosition; tmp.y = value; worldPosition = tmp; } get => worldPosition.y; }



        public Vector3 localScale { set { transform.localScale = value; } get => transform.localScale; }
        public Vector3 localPosition { set { transform.localPosition = value; } get => transform.localPosition; }
        public Vector3 worldPosition { set { transform.position = value; } get => transform.position; }
        /// <summary>
        /// Setting a world-space size scales by the target over the current bounds size; e.g.
        /// bounds 2 and target 4 doubles scale.x. Needs a Renderer, and a zero size gives infinity.
        /// </summary>
        public float width { set { float size = width; var localScale_ = transform.localScale; localScale_.x *= value / size; transform.localScale = localScale_; } get => gameObject.GetComponent<Renderer>().bounds.size.x; }
        /// <summary>
        /// Same rule as width on the y axis: bounds 1 and target 3 triple scale.y. Bounds are the
        /// Renderer's world axis-aligned box, so rotation changes the measured size.
        /// </summary>
        public float thickness { set { float size = thickness; var localScale_ = transform.localScale; localScale_.y *= value / size; transform.localScale = localScale_; } get => gameObject.GetComponent<Renderer>().bounds.size.y; }
        /// <summary>
        /// height maps to the z axis and scale.z.
        /// </summary>
        public float height { set { float size = height; var localScale_ = transform.localScale; localScale_.z *= value / size; transform.localScale = localScale_; } get => gameObject.GetComponent<Renderer>().bounds.size.z; }
        /// <summary>
        /// Needs a parent, because transform.parent is null on a root object.
        /// </summary>
        public GameObject parent { get => transform.parent.gameObject; }
        public float localX { set { var tmp = localPosition; tmp.x = value; localPosition = tmp; } get => localPosition.x; }
        public float localZ { set { var tmp = localPosition; tmp.z = value; localPosition = tmp; } get => localPosition.z; }
        public float localY { set { var tmp = localPosition; tmp.y = value; localPosition = tmp; } get => localPosition.y; }
        /// <summary>
        /// Getters read transform.localScale directly, while setters go through the localScale
        /// property, which holds the same value.
        /// </summary>
        public float localScaleY { set { var tmp = localScale; tmp.y = value; localScale = tmp; } get => transform.localScale.y; }
        public float localScaleX { set { var tmp = localScale; tmp.x = value; localScale = tmp; } get => transform.localScale.x; }
        public float localScaleZ { set { var tmp = localScale; tmp.z = value; localScale = tmp; } get => transform.localScale.z; }

    }
}
