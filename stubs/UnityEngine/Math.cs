// Stand-in for UnityEngine's value types and Mathf (Unity 4): Vector2, Vector3, Quaternion (Euler in ZXY order), Color, Ray, RaycastHit.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float pX, float pY) { x = pX; y = pY; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator +(Vector2 pA, Vector2 pB) { return new Vector2(pA.x + pB.x, pA.y + pB.y); }
		public static Vector2 operator *(Vector2 pA, float pB) { return new Vector2(pA.x * pB, pA.y * pB); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float pX, float pY, float pZ) { x = pX; y = pY; z = pZ; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1f / m) : zero; } }

		public static float Distance(Vector3 pA, Vector3 pB) { return (pA - pB).magnitude; }
		public static float Dot(Vector3 pA, Vector3 pB) { return pA.x * pB.x + pA.y * pB.y + pA.z * pB.z; }
		public static Vector3 Cross(Vector3 pA, Vector3 pB) { return new Vector3(pA.y * pB.z - pA.z * pB.y, pA.z * pB.x - pA.x * pB.z, pA.x * pB.y - pA.y * pB.x); }
		public static Vector3 Lerp(Vector3 pFrom, Vector3 pTo, float pT) { return pFrom + (pTo - pFrom) * Mathf.Clamp01(pT); }
		internal static Vector3 Scale(Vector3 pA, Vector3 pB) { return new Vector3(pA.x * pB.x, pA.y * pB.y, pA.z * pB.z); }
		internal static Vector3 Divide(Vector3 pA, Vector3 pB) { return new Vector3(pB.x == 0 ? pA.x : pA.x / pB.x, pB.y == 0 ? pA.y : pA.y / pB.y, pB.z == 0 ? pA.z : pA.z / pB.z); }

		public static Vector3 operator +(Vector3 pA, Vector3 pB) { return new Vector3(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z); }
		public static Vector3 operator -(Vector3 pA, Vector3 pB) { return new Vector3(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z); }
		public static Vector3 operator *(Vector3 pA, float pB) { return new Vector3(pA.x * pB, pA.y * pB, pA.z * pB); }
		public static bool operator ==(Vector3 pA, Vector3 pB) { Vector3 d = pA - pB; return Dot(d, d) < 9.99999944E-11f; }
		public static bool operator !=(Vector3 pA, Vector3 pB) { return !(pA == pB); }
		public static implicit operator Vector2(Vector3 pV) { return new Vector2(pV.x, pV.y); }

		public override bool Equals(object pOther) { return pOther is Vector3 && this == (Vector3)pOther; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		internal Quaternion(float pX, float pY, float pZ, float pW) { x = pX; y = pY; z = pZ; w = pW; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float pAngle, Vector3 pAxis)
		{
			Vector3 n = pAxis.normalized;
			float h = pAngle * Mathf.Deg2Rad * 0.5f, s = MathF.Sin(h);
			return new Quaternion(n.x * s, n.y * s, n.z * s, MathF.Cos(h));
		}

		public static Quaternion Euler(float pX, float pY, float pZ)
		{
			return AngleAxis(pY, Vector3.up) * AngleAxis(pX, Vector3.right) * AngleAxis(pZ, Vector3.forward);
		}

		internal static Quaternion Euler(Vector3 pAngles) { return Euler(pAngles.x, pAngles.y, pAngles.z); }

		public Vector3 eulerAngles
		{
			get
			{
				float m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
				float ex = MathF.Asin(Math.Clamp(-m12, -1f, 1f)), ey, ez;
				if (MathF.Abs(m12) < 0.99999f) { ey = MathF.Atan2(m02, m22); ez = MathF.Atan2(m10, m11); }
				else { ey = MathF.Atan2(-m20, m00); ez = 0; }
				return new Vector3(Deg(ex), Deg(ey), Deg(ez));
			}
		}

		static float Deg(float pRad) { return Mathf.Repeat(pRad * Mathf.Rad2Deg, 360f); }

		public static Quaternion LookRotation(Vector3 pForward, Vector3 pUp)
		{
			Vector3 f = pForward.normalized;
			if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(pUp, f).normalized;
			if (r == Vector3.zero) r = Vector3.Cross(Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			float t = r.x + u.y + f.z, s;
			if (t > 0) { s = MathF.Sqrt(t + 1) * 2; return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
			if (r.x > u.y && r.x > f.z) { s = MathF.Sqrt(1 + r.x - u.y - f.z) * 2; return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
			if (u.y > f.z) { s = MathF.Sqrt(1 + u.y - r.x - f.z) * 2; return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s); }
			s = MathF.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion Lerp(Quaternion pFrom, Quaternion pTo, float pT)
		{
			float t = Mathf.Clamp01(pT), k = Dot(pFrom, pTo) < 0 ? -1 : 1;
			Quaternion q = new Quaternion(pFrom.x + (pTo.x * k - pFrom.x) * t, pFrom.y + (pTo.y * k - pFrom.y) * t, pFrom.z + (pTo.z * k - pFrom.z) * t, pFrom.w + (pTo.w * k - pFrom.w) * t);
			float m = MathF.Sqrt(Dot(q, q));
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		internal static float Dot(Quaternion pA, Quaternion pB) { return pA.x * pB.x + pA.y * pB.y + pA.z * pB.z + pA.w * pB.w; }
		internal static Quaternion Inverse(Quaternion pQ) { return new Quaternion(-pQ.x, -pQ.y, -pQ.z, pQ.w); }

		public static Quaternion operator *(Quaternion pA, Quaternion pB)
		{
			return new Quaternion(pA.w * pB.x + pA.x * pB.w + pA.y * pB.z - pA.z * pB.y, pA.w * pB.y + pA.y * pB.w + pA.z * pB.x - pA.x * pB.z,
				pA.w * pB.z + pA.z * pB.w + pA.x * pB.y - pA.y * pB.x, pA.w * pB.w - pA.x * pB.x - pA.y * pB.y - pA.z * pB.z);
		}

		public static Vector3 operator *(Quaternion pQ, Vector3 pV)
		{
			Vector3 u = new Vector3(pQ.x, pQ.y, pQ.z), t = Vector3.Cross(u, pV) * 2;
			return pV + t * pQ.w + Vector3.Cross(u, t);
		}

		public static bool operator ==(Quaternion pA, Quaternion pB) { return Dot(pA, pB) > 0.999999f; }
		public static bool operator !=(Quaternion pA, Quaternion pB) { return !(pA == pB); }

		public override bool Equals(object pOther) { return pOther is Quaternion && this == (Quaternion)pOther; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float pR, float pG, float pB, float pA) { r = pR; g = pG; b = pB; a = pA; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.921568632f, 0.0156862754f, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }

		public static Color Lerp(Color pA, Color pB, float pT)
		{
			float t = Mathf.Clamp01(pT);
			return new Color(pA.r + (pB.r - pA.r) * t, pA.g + (pB.g - pA.g) * t, pA.b + (pB.b - pA.b) * t, pA.a + (pB.a - pA.a) * t);
		}
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		internal const float Deg2Rad = MathF.PI / 180f, Rad2Deg = 180f / MathF.PI;

		public static float Abs(float pF) { return MathF.Abs(pF); }
		public static float Ceil(float pF) { return MathF.Ceiling(pF); }
		public static float Sqrt(float pF) { return MathF.Sqrt(pF); }
		public static float Sin(float pF) { return MathF.Sin(pF); }
		public static float Max(float pA, float pB) { return pA > pB ? pA : pB; }
		public static int Min(int pA, int pB) { return pA < pB ? pA : pB; }
		public static float Clamp(float pValue, float pMin, float pMax) { return pValue < pMin ? pMin : pValue > pMax ? pMax : pValue; }
		public static float Clamp01(float pValue) { return Clamp(pValue, 0, 1); }
		public static float Lerp(float pFrom, float pTo, float pT) { return pFrom + (pTo - pFrom) * Clamp01(pT); }
		public static float Repeat(float pT, float pLength) { return pT - MathF.Floor(pT / pLength) * pLength; }
	}

	public struct Ray
	{
		internal Vector3 origin, direction;

		internal Ray(Vector3 pOrigin, Vector3 pDirection) { origin = pOrigin; direction = pDirection.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Collider collider { get; internal set; }
		internal float distance;
	}
}
