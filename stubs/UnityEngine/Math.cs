// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Mathf, Color, Rect, Ray, Bounds, LayerMask, Random).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Vector, colour, rect and ray structs built from float fields and System.Math, a rotation
	/// stored as Euler angles, and a random source with a fixed seed.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Angle(Vector3 from, Vector3 to)
		{
			float d = from.magnitude * to.magnitude;
			if (d < 1e-10f) return 0;
			return (float)(Math.Acos(Math.Clamp(Dot(from, to) / d, -1f, 1f)) * 180 / Math.PI);
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	// Held as Euler angles (degrees); a point is turned about z, then x, then y, as Unity does.
	public struct Quaternion
	{
		Vector3 euler;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(Mathf.Repeat(x, 360), Mathf.Repeat(y, 360), Mathf.Repeat(z, 360)) }; }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		public Vector3 eulerAngles { get { return euler; } set { this = Euler(value); } }
		public static Vector3 operator *(Quaternion q, Vector3 p)
		{
			Vector3 e = q.euler;
			p = new Vector3(p.x * Cos(e.z) - p.y * Sin(e.z), p.x * Sin(e.z) + p.y * Cos(e.z), p.z);
			p = new Vector3(p.x, p.y * Cos(e.x) - p.z * Sin(e.x), p.y * Sin(e.x) + p.z * Cos(e.x));
			return new Vector3(p.x * Cos(e.y) + p.z * Sin(e.y), p.y, -p.x * Sin(e.y) + p.z * Cos(e.y));
		}
		static float Sin(float d) { return (float)Math.Sin(d * Math.PI / 180); }
		static float Cos(float d) { return (float)Math.Cos(d * Math.PI / 180); }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Clamp01(float f) { return Math.Clamp(f, 0f, 1f); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public struct Bounds
	{
		public Vector3 size { get; internal set; }
	}

	public struct LayerMask
	{
		int mask;
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }
	}

	// Seeded anew by PlayerLoop.Reset, so runs are repeatable.
	public sealed class Random
	{
		/// <summary>
		/// Unity seeds its generator differently on each run; here the seed is always 1.
		/// </summary>
		internal static System.Random rng = new System.Random(1);
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// Unity's float Range can return max itself. NextDouble stays below 1, so here the result
		/// never reaches max when max exceeds min.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}
}
