/*
 * Airborne entity that finds its model child, tags itself as an air entity, and on each physics
 * step pushes its Rigidbody downward with a constant force. Quick-drop debug mode multiplies that
 * force by 25, so 3 becomes 75.
 */
using Game.Script.Config;
using UnityEngine;
using RenteTec.extension;
using gameScript.manager;

namespace Asserts.scripts.gameScript.gameObject
{
    public class FlyEntity:MonoBehaviour
    {
        protected Transform model;
        
        protected float maxSpeed = 3;
        
        protected float inAirdropASpeed = 3;
        protected float inAirmoveASpeed = 25;

        protected virtual void Start()
        {
            model = transform.getChildByName("model");
            tag = Tag.AIR_ENTITY;
            if(GameManager.instance.DebugManager.quickDropMode)
                inAirdropASpeed *= 25;
        }

        protected virtual void FixedUpdate()
        {
            GetComponent<Rigidbody>().AddForce(Vector3.down * inAirdropASpeed);
        }

        void OnDrawGizmos() {
            Gizmos.color = Color.yellow;
            Gizmos.DrawSphere(transform.position, 5);
        }
    }
}
