// Stand-in for the Unity engine: vectors, rotations and math helpers the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public float magnitude => MathF.Sqrt (x * x + y * y);
		public void Normalize () { float m = magnitude; if (m > 0) { x /= m; y /= m; } }
		public static float Distance (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y).magnitude;
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override string ToString () => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		// Rotates around z, then x, then y, as Unity does.
		public static Quaternion Euler (float x, float y, float z) => Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		public static Quaternion Euler (Vector3 euler) => Euler (euler.x, euler.y, euler.z);

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			float half = degrees * MathF.PI / 360f, s = MathF.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (half));
		}

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x);
				if (MathF.Abs (m12) > 0.9999f)
					return Degrees (-MathF.Asin (Math.Clamp (m12, -1, 1)), MathF.Atan2 (-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)), 0);
				return Degrees (-MathF.Asin (m12), MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y)), MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z)));
			}
		}

		static Vector3 Degrees (float x, float y, float z)
		{
			// Rounds to three decimals before wrapping into 0..360, which Unity does not:
			// -90.00001 degrees gives -90, then 270.
			static float D (float r) => (MathF.Round (r * 180 / MathF.PI, 3) + 360) % 360;
			return new Vector3 (D (x), D (y), D (z));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180f / MathF.PI;
		/// <summary>
		/// Math.Clamp throws ArgumentException when min is above max, where Unity's Mathf.Clamp
		/// returns a bound instead.
		/// </summary>
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
		public static float Abs (float f) => MathF.Abs (f);
		public static float Atan2 (float y, float x) => MathF.Atan2 (y, x);
		/// <summary>
		/// A difference of exactly 180 gives -180, as (180 + 540) % 360 - 180 = -180; Unity's
		/// DeltaAngle gives 180.
		/// </summary>
		public static float DeltaAngle (float current, float target) => ((target - current) % 360 + 540) % 360 - 180;
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}
}
