// Stand-in for the Unity engine: the vector and rotation math, time, random numbers and the log,
// with the results Unity documents, for what the scripts call.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }
		public Vector3 normalized { get { float length = magnitude; return length > 1e-5f ? this / length : zero; } } // Curto demais vira zero.

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; } // Iguais quando a diferença é menor que 1e-5.
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		/// <summary>
		/// Equals is approximate here, like ==, whereas Unity's Equals compares the components
		/// exactly.
		/// </summary>
		public override bool Equals (object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static float Angle (Vector3 from, Vector3 to) { // Em graus; zero quando um dos vetores é zero.
			float lengths = (float)Math.Sqrt (from.sqrMagnitude * to.sqrMagnitude);
			if (lengths < 1e-15f) {
				return 0;
			}
			return (float)(Math.Acos (Math.Clamp (Dot (from, to) / lengths, -1f, 1f)) * 180.0 / Math.PI);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			Vector3 axis = new Vector3 (rotation.x, rotation.y, rotation.z);
			Vector3 twice = Vector3.Cross (axis, point) * 2;
			return point + twice * rotation.w + Vector3.Cross (axis, twice);
		}

		public static Quaternion Euler (float x, float y, float z) { // Gira em z, depois em x, depois em y.
			return AxisAngle (new Vector3 (0, 1, 0), y) * AxisAngle (new Vector3 (1, 0, 0), x) * AxisAngle (new Vector3 (0, 0, 1), z);
		}

		static Quaternion AxisAngle (Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360.0;
			float sine = (float)Math.Sin (half);
			return new Quaternion (axis.x * sine, axis.y * sine, axis.z * sine, (float)Math.Cos (half));
		}

		public static Quaternion LookRotation (Vector3 forward) { // O eixo de cima é y.
			Vector3 f = forward.normalized;
			if (f == Vector3.zero) {
				return identity;
			}
			Vector3 r = Vector3.Cross (Vector3.up, f).normalized;
			if (r == Vector3.zero) { // Olhando reto para cima ou para baixo.
				r = new Vector3 (1, 0, 0);
			}
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			} else if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			} else if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		static float Dot (Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static float Angle (Quaternion a, Quaternion b) {
			float dot = Math.Min (Math.Abs (Dot (a, b)), 1f);
			return dot > 1f - 1e-6f ? 0 : (float)(Math.Acos (dot) * 360.0 / Math.PI);
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta) { // Nunca passa do alvo.
			float angle = Angle (from, to);
			if (angle == 0) {
				return to;
			}
			return Slerp (from, to, Math.Min (1f, maxDegreesDelta / angle));
		}

		static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			float dot = Dot (a, b);
			if (dot < 0) { // Pelo caminho mais curto.
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				double theta = Math.Acos (dot);
				wa = (float)(Math.Sin (wa * theta) / Math.Sin (theta));
				wb = (float)(Math.Sin (wb * theta) / Math.Sin (theta));
			}
			Quaternion q = new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float length = (float)Math.Sqrt (Dot (q, q));
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}

		internal static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static void InitState (int seed) { generator = new System.Random (seed); }
		public static float Range (float minInclusive, float maxInclusive) { return minInclusive + (float)(generator.Next () / (double)(int.MaxValue - 1)) * (maxInclusive - minInclusive); } // As duas pontas entram.
		public static int Range (int minInclusive, int maxExclusive) { return maxExclusive > minInclusive ? generator.Next (minInclusive, maxExclusive) : minInclusive; } // A ponta de cima fica de fora.
	}

	/// <summary>
	/// These advance only when the host calls Engine.Step, not on their own as in Unity.
	/// </summary>
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug {
		/// <summary>
		/// Writes to standard output instead of the Unity console and log.
		/// </summary>
		public static void Log (object message) { Console.WriteLine (message); }
	}
}
