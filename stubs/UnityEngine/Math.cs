// Stand-in for the Unity engine's Vector3, Quaternion and Color: only the members that the
// scripts, the example and the tests call. Angles are in degrees and equality is approximate,
// as in the engine; the rotation arithmetic is handed on to System.Numerics.
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static Vector3 back => new Vector3(0f, 0f, -1f);

		internal Numerics.Vector3 ToNumerics() => new Numerics.Vector3(x, y, z);

		internal static Vector3 From(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.ToNumerics() + b.ToNumerics());

		public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.ToNumerics() - b.ToNumerics());

		public static Vector3 operator *(Vector3 a, float d) => From(a.ToNumerics() * d);

		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).ToNumerics().LengthSquared() < 1e-10f;

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public override bool Equals(object other) => other is Vector3 v && this == v;

		public override int GetHashCode() => ToNumerics().GetHashCode();

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		private const float Deg2Rad = (float)System.Math.PI / 180f;

		public float x, y, z, w;

		public static Quaternion identity => From(Numerics.Quaternion.Identity);

		// Turns z degrees about Z, then x about X, then y about Y, as the engine does.
		public static Quaternion Euler(float x, float y, float z) => From(Numerics.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));

		public static Quaternion AngleAxis(float angle, Vector3 axis) => From(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(axis.ToNumerics()), angle * Deg2Rad));

		private Numerics.Quaternion ToNumerics() => new Numerics.Quaternion(x, y, z, w);

		private static Quaternion From(Numerics.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

		public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.ToNumerics() * b.ToNumerics());

		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(Numerics.Vector3.Transform(v.ToNumerics(), q.ToNumerics()));

		public static bool operator ==(Quaternion a, Quaternion b) => Numerics.Quaternion.Dot(a.ToNumerics(), b.ToNumerics()) > 0.999999f;

		public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);

		public override bool Equals(object other) => other is Quaternion q && this == q;

		public override int GetHashCode() => ToNumerics().GetHashCode();
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red => new Color { r = 1f, a = 1f };
	}
}
