// Stand-in for UnityEngine's Vector3, Quaternion and Mathf (Unity is not on this machine):
// only the members the scripts call, with System.Numerics doing the arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);

        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
        // Approximate, as Unity's is: equal when less than 1e-5 apart.
        public static bool operator ==(Vector3 a, Vector3 b) => N.Vector3.DistanceSquared(a, b) < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public static float Dot(Vector3 a, Vector3 b) => N.Vector3.Dot(a, b);

        public static Vector3 Normalize(Vector3 v)
        {
            float length = ((N.Vector3)v).Length();
            return length > 1e-5f ? (N.Vector3)v / length : N.Vector3.Zero;
        }

        // Returns target itself once it is within maxDistanceDelta.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            N.Vector3 offset = (N.Vector3)target - (N.Vector3)current;
            float distance = offset.Length();
            return distance <= maxDistanceDelta ? target : (N.Vector3)current + offset / distance * maxDistanceDelta;
        }

        // Turns current towards target by at most maxRadiansDelta; the length moves by at most maxMagnitudeDelta.
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            float from = ((N.Vector3)current).Length(), to = ((N.Vector3)target).Length();
            float length = Math.Abs(to - from) <= maxMagnitudeDelta ? to : from + MathF.Sign(to - from) * maxMagnitudeDelta;
            float angle = MathF.Acos(Math.Clamp(Dot(current, target) / (from * to), -1f, 1f));
            if (angle <= maxRadiansDelta)
            {
                return Normalize(target) * length;
            }
            N.Vector3 axis = N.Vector3.Cross(current, target);
            if (axis.LengthSquared() < 1e-12f)
            {
                axis = N.Vector3.Cross(current, MathF.Abs(current.y) < from * 0.9f ? N.Vector3.UnitY : N.Vector3.UnitX);
            }
            N.Quaternion turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), maxRadiansDelta);
            return Normalize(N.Vector3.Transform(current, turn)) * length;
        }

        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => 0;
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        const float Deg = MathF.PI / 180f;

        public static Quaternion identity => N.Quaternion.Identity;

        public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
        public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

        // Rotates about z, then x, then y, as Unity does; angles in degrees.
        public static Quaternion Euler(float x, float y, float z) =>
            N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg);

        internal static Quaternion AngleAxis(float angle, Vector3 axis) =>
            N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Deg);

        // Looks along forward with the world up above: no roll.
        public static Quaternion LookRotation(Vector3 forward) =>
            Euler(Asin(-forward.y / ((N.Vector3)forward).Length()) / Deg, MathF.Atan2(forward.x, forward.z) / Deg, 0);

        // Angles in [0, 360), read back in the order Euler builds them.
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 forward = this * new Vector3(0, 0, 1), right = this * new Vector3(1, 0, 0), up = this * Vector3.up;
                return new Vector3(Degrees(Asin(-forward.y)), Degrees(MathF.Atan2(forward.x, forward.z)), Degrees(MathF.Atan2(right.y, up.y)));
            }
        }

        static float Degrees(float radians) => (radians / Deg + 360f) % 360f;
        static float Asin(float f) => MathF.Asin(Math.Clamp(f, -1f, 1f));

        static float Angle(Quaternion a, Quaternion b) =>
            2f * MathF.Acos(Math.Min(MathF.Abs(N.Quaternion.Dot(a, b)), 1f)) / Deg;

        // Returns to itself once it is within maxDegreesDelta.
        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = Angle(from, to);
            return angle <= maxDegreesDelta ? to : N.Quaternion.Slerp(from, to, maxDegreesDelta / angle);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => (N.Quaternion)a * (N.Quaternion)b;
        public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
        // Approximate, as Unity's is: the same rotation up to float error.
        public static bool operator ==(Quaternion a, Quaternion b) => N.Quaternion.Dot(a, b) > 0.999999f;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
    }

    public static class Mathf
    {
        public static float Sin(float f) => MathF.Sin(f);
    }
}
