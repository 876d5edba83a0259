// Stand-in for the Unity engine's value types and maths (UnityEngine.dll): vectors, rotations, colours,
// Mathf and Random, with the members that the game's scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color operator /(Color c, float d) {
			return new Color(c.r / d, c.g / d, c.b / d, c.a / d);
		}

		public static Color operator *(Color a, Color b) {
			return new Color(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a);
		}

		/// <summary>
		/// The colour components are compared exactly in this stub, whereas Unity's Color equality
		/// allows a very small difference.
		/// </summary>
		public static bool operator ==(Color a, Color b) {
			return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
		}

		public static bool operator !=(Color a, Color b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Color && this == (Color)other;
		}

		public override int GetHashCode() {
			return HashCode.Combine(r, g, b, a);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }

		// the shortest signed difference, from -180 to 180
		public static float DeltaAngle(float current, float target) {
			float fDelta = (target - current) % 360;
			if (fDelta < 0) fDelta += 360;
			return fDelta > 180 ? fDelta - 360 : fDelta;
		}
	}

	public static class Random
	{
		static System.Random m_Random = new System.Random();

		/// <summary>
		/// This never gives 1, since NextDouble stays below 1, whereas Unity's Random.value can
		/// return 1.
		/// </summary>
		public static float value { get { return (float)m_Random.NextDouble(); } }
	}
}
