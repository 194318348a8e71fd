// Stand-in for the Unity engine, not the engine: the vectors, rotations and math helpers that src/ calls.
using System;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Num.Vector3 v => new Num.Vector3(x, y, z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public override string ToString() => string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
	}

	public struct Quaternion
	{
		const float Deg = MathF.PI / 180;

		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		internal Quaternion(Num.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }

		internal Num.Quaternion q => new Num.Quaternion(x, y, z, w);

		// Degrees, turned about Z first, then X, then Y.
		public static Quaternion Euler(Vector3 e) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(e.y * Deg, e.x * Deg, e.z * Deg));

		public static float Angle(Quaternion a, Quaternion b) => MathF.Acos(MathF.Min(MathF.Abs(Num.Quaternion.Dot(a.q, b.q)), 1)) * 2 / Deg;

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Abs(float f) => MathF.Abs(f);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
