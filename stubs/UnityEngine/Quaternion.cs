// Part of the Unity engine stand-in.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A rotation. Euler angles in degrees, applied z, then x, then y, as in the engine.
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

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        public static Quaternion Euler(float x, float y, float z)
        {
            return axis(0f, 1f, 0f, y) * axis(1f, 0f, 0f, x) * axis(0f, 0f, 1f, z);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2.0 * (y * z - w * x);
                double m02 = 2.0 * (x * z + w * y);
                double m22 = 1.0 - 2.0 * (x * x + y * y);
                double m10 = 2.0 * (x * y + w * z);
                double m11 = 1.0 - 2.0 * (x * x + z * z);
                double ax = Math.Asin(Math.Clamp(-m12, -1.0, 1.0));
                double ay = Math.Atan2(m02, m22);
                double az = Math.Atan2(m10, m11);
                return new Vector3(degrees(ax), degrees(ay), degrees(az));
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        private static Quaternion axis(float ax, float ay, float az, float deg)
        {
            double half = deg * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        // radians to degrees in 0..360
        private static float degrees(double rad)
        {
            double d = rad * 180.0 / Math.PI;
            d = Math.Round(d, 4) % 360.0;
            return (float)(d < 0 ? d + 360.0 : d);
        }
    }
}
