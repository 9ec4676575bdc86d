// Stand-in for UnityEngine.Quaternion (Unity engine stand-in): real rotation math, only the members the game and the stand-in call.
using System;
using System.Globalization;

namespace UnityEngine
{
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

		// Unity applies Z, then X, then Y (degrees).
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		// Each angle in [0, 360).
		public Vector3 eulerAngles
		{
			get
			{
				double qx = x, qy = y, qz = z, qw = w;
				double n = qx * qx + qy * qy + qz * qz + qw * qw;
				if (n == 0.0)
					return Vector3.zero;
				double s = 2.0 / n;
				double m00 = 1.0 - s * (qy * qy + qz * qz), m02 = s * (qx * qz + qw * qy), m12 = s * (qy * qz - qw * qx);
				double m20 = s * (qx * qz - qw * qy), m22 = 1.0 - s * (qx * qx + qy * qy);
				double cosX = Math.Sqrt(m02 * m02 + m22 * m22);
				double ax = Math.Atan2(-m12, cosX);
				// Near gimbal lock (x = +-90) y is folded in from the other column.
				double ay = cosX > 1e-6 ? Math.Atan2(m02, m22) : Math.Atan2(-m20, m00);
				// z is what remains after undoing y then x, so noise in y is absorbed by z.
				double sx = Math.Sin(ax / 2.0), cx = Math.Cos(ax / 2.0), sy = Math.Sin(ay / 2.0), cy = Math.Cos(ay / 2.0);
				double px = cy * qx - sy * qz, py = cy * qy - sy * qw, pz = cy * qz + sy * qx, pw = cy * qw + sy * qy;
				double az = 2.0 * Math.Atan2(cx * pz - sx * py, cx * pw + sx * px);
				return new Vector3(Wrap(ax), Wrap(ay), Wrap(az));
			}
		}

		static float Wrap(double radians)
		{
			float f = (float)((radians * (180.0 / Math.PI) % 360.0 + 360.0) % 360.0);
			return f >= 360f ? 0f : f;
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float m = axis.magnitude;
			if (m < 1e-6f)
				return identity;
			double half = angle * (Math.PI / 360.0);
			float s = (float)Math.Sin(half) / m;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		// Spherical interpolation along the shortest arc.
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			double d = Dot(a, b);
			double sign = 1.0;
			if (d < 0.0)
			{
				d = -d;
				sign = -1.0;
			}
			double sa = 1.0 - t, sb = t;
			if (d < 0.9995)
			{
				double theta = Math.Acos(d);
				double sinTheta = Math.Sin(theta);
				sa = Math.Sin((1.0 - t) * theta) / sinTheta;
				sb = Math.Sin(t * theta) / sinTheta;
			}
			sb *= sign;
			return Normalize((float)(a.x * sa + b.x * sb), (float)(a.y * sa + b.y * sb), (float)(a.z * sa + b.z * sb), (float)(a.w * sa + b.w * sb));
		}

		static Quaternion Normalize(float x, float y, float z, float w)
		{
			float m = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return m < 1e-12f ? identity : new Quaternion(x / m, y / m, z / m, w / m);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Rotates v by q: v + 2w(q x v) + 2 q x (q x v).
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public override bool Equals(object other)
		{
			if (!(other is Quaternion))
				return false;
			Quaternion q = (Quaternion)other;
			return x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
		}

		public override int GetHashCode() { return HashCode.Combine(x, y, z, w); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}
	}
}
