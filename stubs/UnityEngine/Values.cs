// A stand-in for the Unity engine: vectors, rotations, rectangles and the math the scripts call.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this(x, y, 0) {
		}

		public static Vector3 left { get { return new Vector3(-1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		internal Quaternion (System.Numerics.Quaternion q) {
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		internal System.Numerics.Quaternion numerics { get { return new System.Numerics.Quaternion(x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion(System.Numerics.Quaternion.Identity); } }
	}

	public struct Matrix4x4 {
		internal System.Numerics.Matrix4x4 numerics;
		internal static Matrix4x4 identity { get { return new Matrix4x4 { numerics = System.Numerics.Matrix4x4.Identity }; } }

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { numerics = System.Numerics.Matrix4x4.CreateScale(s.x, s.y, s.z)
				* System.Numerics.Matrix4x4.CreateFromQuaternion(q.numerics)
				* System.Numerics.Matrix4x4.CreateTranslation(pos.x, pos.y, pos.z) };
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return string.Format("({0}, {1}, {2}, {3})", x, y, width, height);
		}
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return Math.Min(Math.Max(value, min), max);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
