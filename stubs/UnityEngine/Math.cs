// Stand-in for the Unity engine's value types: vectors, rotations, matrices, colours and rays, with
// only the members the game's scripts and plug-ins use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);

		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		/// <summary>
		/// Only a zero length gives zero here; Unity also returns zero for any length at or below
		/// 1e-5.
		/// </summary>
		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public static Vector3 operator * (float f, Vector3 a) => a * f;
		public static Vector3 operator / (Vector3 a, float f) => new Vector3 (a.x / f, a.y / f, a.z / f);

		public override string ToString () => string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		static Quaternion Axis (Vector3 axis, float degrees)
		{
			float h = degrees * (float)Math.PI / 360f, s = (float)Math.Sin (h);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (h));
		}

		/// <summary>Turns about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler (float x, float y, float z) => Axis (Vector3.up, y) * Axis (Vector3.right, x) * Axis (Vector3.forward, z);
		public static Quaternion Euler (Vector3 e) => Euler (e.x, e.y, e.z);

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		/// <summary>The rotation whose forward is the given direction, with y up.</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			Vector3 f = forward.normalized;
			float yaw = (float)(Math.Atan2 (f.x, f.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Asin (Math.Clamp (f.y, -1f, 1f)) * 180 / Math.PI);
			return Euler (pitch, yaw, 0);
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

	/// <summary>A translation, rotation and scale, kept apart rather than as sixteen numbers.</summary>
	public struct Matrix4x4
	{
		Vector3 t, s;
		Quaternion r;

		public static Matrix4x4 identity => TRS (Vector3.zero, Quaternion.identity, Vector3.one);
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { t = pos, r = q, s = s };

		public Vector3 lossyScale => s;
		public Vector3 MultiplyPoint (Vector3 p) => t + r * Vector3.Scale (s, p);
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0f, 1f);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white => new Color (1, 1, 1);
		public static Color red => new Color (1, 0, 0);

		public override string ToString () => string.Format (System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public enum Space { World, Self }

	/// <summary>
	/// Escape is 0 here, whereas in Unity's KeyCode it is 27, so a cast from an int key code
	/// differs.
	/// </summary>
	public enum KeyCode { Escape }

	public enum RuntimePlatform { LinuxPlayer, Android }
}
