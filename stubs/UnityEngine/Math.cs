// A stand-in for the Unity engine, not the engine: vectors, rotations, colours and random rolls.
using N = System.Numerics;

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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        internal N.Vector3 N => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.N + b.N);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.N - b.N);
        public static Vector3 operator *(Vector3 a, float d) => From(a.N * d);
        public static Vector3 operator *(float d, Vector3 a) => From(a.N * d);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        internal Quaternion(N.Quaternion q)
        {
            this.q = N.Quaternion.Normalize(q);
        }

        internal static Quaternion Identity => new Quaternion(N.Quaternion.Identity);
        internal Quaternion Inverse => new Quaternion(N.Quaternion.Inverse(q));

        // Unity turns about z, then x, then y; so does CreateFromYawPitchRoll.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        public Vector3 eulerAngles
        {
            get
            {
                var f = this * Vector3.forward;
                var r = this * new Vector3(1, 0, 0);
                float x = System.MathF.Asin(System.Math.Clamp(-f.y, -1f, 1f));
                float y, z;
                if (System.MathF.Abs(f.y) > 0.99999f)
                {
                    y = System.MathF.Atan2(-r.z, r.x);
                    z = 0;
                }
                else
                {
                    y = System.MathF.Atan2(f.x, f.z);
                    z = System.MathF.Atan2(r.y, (this * Vector3.up).y);
                }
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            float d = (radians / Mathf.Deg2Rad % 360 + 360) % 360;
            return d >= 359.9995f ? 0 : d;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion a, Vector3 v) => Vector3.From(N.Vector3.Transform(v.N, a.q));
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public static Color red => new Color(1, 0, 0);

        public override string ToString() => $"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})";
    }

    public static class Mathf
    {
        internal const float Deg2Rad = System.MathF.PI / 180;

        public static float Abs(float f) => System.Math.Abs(f);

        // The shortest turn from current to target, in degrees from -180 to 180.
        public static float DeltaAngle(float current, float target)
        {
            float delta = ((target - current) % 360 + 360) % 360;
            return delta > 180 ? delta - 360 : delta;
        }
    }

    public static class Random
    {
        static System.Random rolls = new System.Random();

        /// <summary>
        /// A seed starts System.Random's sequence, so the same seed gives other rolls than Unity's
        /// generator does.
        /// </summary>
        public static void InitState(int seed) => rolls = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => rolls.Next(minInclusive, maxExclusive);
    }
}
