// Plain stand-in for the Unity engine's maths, camera and physics: only what the scripts in src/
// and the example call. The engine itself can't run here.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	/// <summary>Only scale matrices are made, and the GUI reads only their x and y scale.</summary>
	public struct Matrix4x4 {
		public float m00, m11;

		public static Matrix4x4 Scale (Vector3 v) {
			return new Matrix4x4 { m00 = v.x, m11 = v.y };
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public struct LayerMask {
		public int value;
	}

	/// <summary>Looks straight down on the board, one screen unit to one world unit: screen point
	/// (x, y) meets the world at (x, 0, y).</summary>
	public class Camera {
		public static Camera mainCamera = new Camera();

		public Ray ScreenPointToRay (Vector2 point) {
			return new Ray { origin = new Vector3(point.x, 10, point.y), direction = new Vector3(0, -1, 0) };
		}
	}

	public static class Physics {
		/// <summary>The nearest collider on a layer in the mask that the ray meets within
		/// maxDistance; each collider is a unit box round its object's position.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance, LayerMask layerMask) {
			hit = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject o in GameObject.scene) {
				Collider collider = (Collider)o.GetComponent(typeof(Collider));
				if (collider == null || (layerMask.value & (1 << o.layer)) == 0)
					continue;
				Vector3 p = o.transform.position;
				float enter = 0, exit = maxDistance;
				if (Slab(ray.origin.x, ray.direction.x, p.x, ref enter, ref exit)
						&& Slab(ray.origin.y, ray.direction.y, p.y, ref enter, ref exit)
						&& Slab(ray.origin.z, ray.direction.z, p.z, ref enter, ref exit)
						&& enter <= nearest) {
					nearest = enter;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}

		/// <summary>Narrows [enter, exit] to where the ray is within half a unit of centre on one
		/// axis; false when nothing is left.</summary>
		static bool Slab (float origin, float direction, float centre, ref float enter, ref float exit) {
			if (direction == 0)
				return Math.Abs(origin - centre) <= 0.5f;
			float a = (centre - 0.5f - origin) / direction, b = (centre + 0.5f - origin) / direction;
			enter = Math.Max(enter, Math.Min(a, b));
			exit = Math.Min(exit, Math.Max(a, b));
			return enter <= exit;
		}
	}
}
