/*
 * Ragdoll body that lets callers apply an impulse to the hip Rigidbody. Every 11th physics step,
 * once the counter passes 10 and resets, it asks the optimisation manager to run notVisibleOpt on
 * its model, passing 200.
 */
using UnityEngine;
using Asserts.scripts.RenteTec.util;
using RenteTec.extension;
using gameScript.manager;

namespace Game.Script.GameObject {
	public class RagDoll : MonoBehaviour {
		public Transform hip;
		Transform model;
		public void addForce(Vector3 force) {
			hip.GetComponent<Rigidbody>().AddForce(force, ForceMode.Impulse);
		}

		int detectTimeCache;
		readonly int detectTime = 10;

		void Start() {
			model = transform.getChildByName("model");
		}

		void FixedUpdate() {
			detectTimeCache++;
			if (detectTimeCache > detectTime) {
				detectTimeCache = 0;
				GameManager.instance.OptManager.notVisibleOpt(model.transform, 200);
			}
		}
	}
}
