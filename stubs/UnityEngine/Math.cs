// Stand-in for the Unity engine's transforms and maths (see Objects.cs): degrees, Euler turns about
// z, then x, then y, as Unity does them; System.Numerics does the arithmetic.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public class Transform : Component
    {
        /// <summary>
        /// A plain field that a parent's moving or turning never changes; in Unity, position and
        /// rotation are world values, so a child follows its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            gameObject.Refresh();
        }

        public int GetChildCount() { return children.Count; }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

        public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        /// <summary>
        /// Any index but 0 or 1 gives z, and there is no setter; Unity's Vector3 indexer also sets,
        /// and it throws for an index outside 0 to 2.
        /// </summary>
        internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float gap = Distance(current, target);
            return gap <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / gap);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

        N.Quaternion numerics { get { return new N.Quaternion(x, y, z, w); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        // Faces the direction with no roll, world up staying up.
        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero vector gives NaN angles here; Unity returns the identity rotation for it.
            float pitch = (float)Math.Asin(-forward.y / forward.magnitude), yaw = (float)Math.Atan2(forward.x, forward.z);
            return Euler(pitch / Mathf.Deg2Rad, yaw / Mathf.Deg2Rad, 0);
        }

        internal Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * Vector3.up;
                double x = Math.Asin(Math.Clamp(-f.y, -1, 1)), y = Math.Atan2(f.x, f.z), z = Math.Atan2(r.y, u.y);
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(double radians) { return (float)((radians / Mathf.Deg2Rad % 360 + 360) % 360); }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.numerics * b.numerics); }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.numerics);
            return new Vector3(r.X, r.Y, r.Z);
        }
    }

    public static class Mathf
    {
        internal const float Deg2Rad = (float)(Math.PI / 180);

        public static float Floor(float f) { return (float)Math.Floor(f); }

        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }

        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

        // Goes the short way round, so 350 to 10 passes through 0.
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            return a + (delta > 180 ? delta - 360 : delta) * Math.Clamp(t, 0, 1);
        }

        public static float Sin(float f) { return (float)Math.Sin(f); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color green { get { return new Color(0, 1, 0, 1); } }

        public static Color red { get { return new Color(1, 0, 0, 1); } }

        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}
