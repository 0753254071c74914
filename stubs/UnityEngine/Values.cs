// Stand-in for Unity's value types and helpers: vectors, random numbers, raycasts and GUI buttons.
using System;
using System.Linq;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public void Normalize() {
			float length = (float)Math.Sqrt(x * x + y * y);
			// Unity zeroes vectors shorter than a tiny epsilon; here any nonzero length is scaled
			// to 1.
			if (length > 0) {
				x /= length;
				y /= length;
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
			new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();

		/// <summary>
		/// Ignores the angles and gives a blank rotation.
		/// </summary>
		public static Quaternion Euler(Vector3 euler) => new Quaternion();
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Log10(float f) => (float)Math.Log10(f);

		public static int Abs(int value) => Math.Abs(value);

		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed { set => generator = new System.Random(value); }

		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);

		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Physics {
		// The ray hits the nearest collider's box: its position, sized by its scale.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (var c in Engine.Active().SelectMany(o => o.components.OfType<Collider>())) {
				float near = 0, far = float.MaxValue;
				for (int axis = 0; axis < 3; axis++) {
					float start = origin[axis], step = direction[axis];
					float low = c.transform.position[axis] - c.transform.localScale[axis] / 2;
					float high = c.transform.position[axis] + c.transform.localScale[axis] / 2;
					if (step == 0) {
						if (start < low || start > high) far = -1;
						continue;
					}
					float t1 = (low - start) / step, t2 = (high - start) / step;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < best) {
					best = near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public static class GUI {
		/// <summary>
		/// The rect is ignored and nothing is drawn: a button counts as clicked when its text
		/// matches guiClick, not by pointer position.
		/// </summary>
		public static bool Button(Rect position, string text) {
			Engine.guiLabels.Add(text);
			return Engine.guiClick == text;
		}
	}
}
