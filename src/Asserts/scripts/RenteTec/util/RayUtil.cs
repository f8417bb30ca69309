/*
 * Wraps Unity raycasts that use the default layer mask and ignore trigger colliders. rayCast packs
 * the outcome into a RayCastResult whose end point is usable even on a miss. The two canRayLink
 * overloads report whether the first collider struck along a line belongs to the target transform
 * itself.
 */
using UnityEngine;

namespace Asserts.scripts.RenteTec.util {
	public class RayCastResult {
		public RayCastResult(bool hit, Vector3 endPoint, RaycastHit info) {
			this.hit = hit;
			this.endPoint = endPoint;
			this.info = info;
		}

		public bool hit { get; private set; }
		public Vector3 endPoint { get; private set; }

		public RaycastHit info { get; private set; }
	}

	public static class RayUtil {
		public static RayCastResult rayCast(Ray ray, int range) {
			Vector3 endPoint;
			bool hit;
			if (Physics.Raycast(ray, out var info, range, Physics.DefaultRaycastLayers,
				    QueryTriggerInteraction.Ignore)) {
				endPoint = info.point;
				hit = true;
			} else {
				// On a miss the end point is the far end of the ray at full range; e.g. origin
				// (0,0,0), direction (0,0,1) and range 50 give (0,0,50).
				endPoint = ray.origin + ray.direction * range;
				hit = false;
			}

			return new RayCastResult(hit, endPoint, info);
		}

		public static bool canRayLink(Transform origin, Transform target, float length) {
			Vector3 source = origin.transform.position;
			Vector3 dst = target.transform.position;
			if (Physics.Raycast(source, (dst - source).normalized, out var hitInfo, length, Physics.DefaultRaycastLayers,
				    QueryTriggerInteraction.Ignore)) {
				// A hit on any other collider, including one on a child of target, counts as
				// blocked.
				if (hitInfo.collider.transform == target) {
					return true;
				}
			}

			return false;
		}

		public static bool canRayLink(Vector3 p1, Vector3 p2, Transform target, float length) {
			// The cast goes from p1 toward p2, not toward target. It draws a magenta debug line to
			// the hit point, or a green one toward target on a miss, each lasting five seconds.
			if (Physics.Raycast(p1, (p2 - p1).normalized, out var hitInfo, length, Physics.DefaultRaycastLayers, QueryTriggerInteraction.Ignore)) {
				Debug.DrawLine(p1, hitInfo.point, Color.magenta, 5);
				if (hitInfo.collider.transform == target) {
					return true;
				}
			} else {
				Debug.DrawLine(p1, target.transform.position, Color.green, 5);
			}

			return false;
		}
	}
}
