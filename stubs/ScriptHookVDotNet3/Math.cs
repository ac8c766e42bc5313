// Stand-in for ScriptHookVDotNet v3's GTA.Math: Vector3 with real maths, and Vector2 (a point on the screen).
using System;
using System.Globalization;

namespace GTA.Math
{
	/// <summary>
	/// Only +, - and vector-times-float are defined here; ScriptHookVDotNet's Vector3 also has
	/// division, negation, float-times-vector and dot and cross products.
	/// </summary>
	public struct Vector3 : IEquatable<Vector3>
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public static Vector3 Zero => new Vector3(0f, 0f, 0f);

		public float Length() => (float)System.Math.Sqrt(X * X + Y * Y + Z * Z);
		public float LengthSquared() => X * X + Y * Y + Z * Z;

		public void Normalize()
		{
			float length = Length();
			if (length == 0f)
				return;
			X /= length;
			Y /= length;
			Z /= length;
		}

		public Vector3 Normalized
		{
			get
			{
				Vector3 v = this;
				v.Normalize();
				return v;
			}
		}

		public float DistanceTo(Vector3 position) => (position - this).Length();
		public float DistanceToSquared(Vector3 position) => (position - this).LengthSquared();

		public static float Distance(Vector3 a, Vector3 b) => (a - b).Length();

		// A point at the given distance from this one, in a random direction on the ground plane.
		public Vector3 Around(float distance) => this + RandomXY() * distance;

		public static Vector3 RandomXY()
		{
			double angle = Game.Random.NextDouble() * System.Math.PI * 2.0;
			return new Vector3((float)System.Math.Cos(angle), (float)System.Math.Sin(angle), 0f);
		}

		// Heading in degrees (0 = north, counter-clockwise), as the game counts it.
		public float ToHeading()
		{
			float heading = (float)(System.Math.Atan2(-X, Y) * 180.0 / System.Math.PI);
			return heading < 0f ? heading + 360f : heading;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
		public static bool operator ==(Vector3 a, Vector3 b) => a.Equals(b);
		public static bool operator !=(Vector3 a, Vector3 b) => !a.Equals(b);

		public bool Equals(Vector3 other) => X == other.X && Y == other.Y && Z == other.Z;
		public override bool Equals(object obj) => obj is Vector3 v && Equals(v);
		public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "X:{0} Y:{1} Z:{2}", X, Y, Z);
	}

	/// <summary>
	/// Holds only fields, equality and text; ScriptHookVDotNet's Vector2 also has arithmetic
	/// operators and length and distance methods.
	/// </summary>
	public struct Vector2 : IEquatable<Vector2>
	{
		public float X;
		public float Y;

		public Vector2(float x, float y)
		{
			X = x;
			Y = y;
		}

		public bool Equals(Vector2 other) => X == other.X && Y == other.Y;
		public override bool Equals(object obj) => obj is Vector2 v && Equals(v);
		public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() << 2);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "X:{0} Y:{1}", X, Y);
	}
}
