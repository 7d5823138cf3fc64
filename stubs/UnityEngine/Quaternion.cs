// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Quaternion
    {
        const float Deg2Rad = (float)(Math.PI / 180);
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        /// <summary>Z, then X, then Y, as Unity rotates.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return From(N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                float ex = (float)Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
                float ey = (float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
                float ez = (float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(float radians)
        {
            float d = radians / Deg2Rad % 360;
            return d < 0 ? d + 360 : d;
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return From(N.Quaternion.Inverse(q.To()));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return From(N.Quaternion.Slerp(a.To(), b.To(), Math.Clamp(t, 0, 1)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return From(a.To() * b.To());
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.To());
            return new Vector3(r.X, r.Y, r.Z);
        }

        internal N.Quaternion To()
        {
            return new N.Quaternion(x, y, z, w);
        }

        static Quaternion From(N.Quaternion q)
        {
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }

        public override string ToString()
        {
            return $"({x:F5}, {y:F5}, {z:F5}, {w:F5})";
        }
    }
}
