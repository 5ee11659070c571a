// A plain stand-in for the Unity engine, not Unity itself: the vector, rotation and number helpers
// that the game's scripts call.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A point or a move in space.
	/// </summary>
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y) : this(x, y, 0f) { }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	/// <summary>
	/// A rotation.
	/// </summary>
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		/// <summary>
		/// Turns from a towards b along the shortest arc; t is clamped to 0..1.
		/// </summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (cos < 0f)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				cos = -cos;
			}
			double ka = 1 - t, kb = t;
			if (cos < 0.9995f)
			{
				double angle = Math.Acos(cos);
				ka = Math.Sin((1 - t) * angle) / Math.Sin(angle);
				kb = Math.Sin(t * angle) / Math.Sin(angle);
			}
			return new Quaternion((float)(a.x * ka + b.x * kb), (float)(a.y * ka + b.y * kb),
				(float)(a.z * ka + b.z * kb), (float)(a.w * ka + b.w * kb)).Normalized();
		}

		internal Quaternion Normalized()
		{
			float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return n > 0f ? new Quaternion(x / n, y / n, z / n, w / n) : identity;
		}

		internal Vector3 Rotate(Vector3 v)
		{
			float tx = 2f * (y * v.z - z * v.y), ty = 2f * (z * v.x - x * v.z), tz = 2f * (x * v.y - y * v.x);
			return new Vector3(v.x + w * tx + (y * tz - z * ty), v.y + w * ty + (z * tx - x * tz),
				v.z + w * tz + (x * ty - y * tx));
		}
	}

	/// <summary>
	/// The GUI's placement and scale. The stand-in draws no pixels, so it is only kept.
	/// </summary>
	public struct Matrix4x4
	{
		internal Vector3 pos;
		internal Quaternion rot;
		internal Vector3 scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { pos = pos, rot = q, scale = s };
		}
	}

	/// <summary>
	/// A rectangle on the GUI canvas.
	/// </summary>
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>
	/// Number helpers.
	/// </summary>
	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	/// <summary>
	/// Random numbers.
	/// </summary>
	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>
		/// A whole number from min up to, but not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max > min ? source.Next(min, max) : min;
		}
	}
}
