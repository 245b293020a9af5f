// Stand-in for the Unity engine (Unity can't run here): the camera, ray casts against box colliders, the audio listener.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		public Rect rect;

		// One pixel is one world unit; the ray starts at the camera's depth and goes along +z.
		public Ray ScreenPointToRay(Vector3 pos) {
			return new Ray(new Vector3(pos.x, pos.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public class BoxCollider : Component {
		public Vector3 center, size;
	}

	public class AudioListener : Behaviour {
	}

	public static class Physics {
		// The nearest active object with a BoxCollider whose box the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject obj in GameObject.all) {
				BoxCollider box = obj.GetComponent<BoxCollider>();
				if (box == null || !obj.activeSelf) {
					continue;
				}
				float near = 0, far = float.MaxValue;
				for (int axis = 0; axis < 3; axis++) {
					float low = obj.transform.position[axis] + box.center[axis] - box.size[axis] / 2;
					float high = low + box.size[axis];
					float from = ray.origin[axis], step = ray.direction[axis];
					if (step == 0) {
						if (from < low || high < from) far = -1;
						continue;
					}
					near = Math.Max(near, Math.Min((low - from) / step, (high - from) / step));
					far = Math.Min(far, Math.Max((low - from) / step, (high - from) / step));
				}
				if (near <= far && near < nearest) {
					nearest = near;
					hitInfo.transform = obj.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
