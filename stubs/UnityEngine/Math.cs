// Stand-in for the game engine's vectors, rotations, colours, Mathf and Random: only what the
// scripts use.
namespace UnityEngine {

    public struct Vector2 {

        public float x, y;

        public Vector2(float x, float y){ this.x = x; this.y = y; }

        public static Vector2 operator *(Vector2 v, float d){ return new Vector2(v.x * d, v.y * d); }

        public static Vector2 operator /(Vector2 v, float d){ return new Vector2(v.x / d, v.y / d); }

        public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }

        public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x, v.y); }
    }

    public struct Vector3 {

        public float x, y, z;

        public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        /// <summary>
        /// Prints the raw floats, so 1 shows as "1", while Unity's Vector3 formats each component
        /// to fixed decimals.
        /// </summary>
        public override string ToString(){ return "(" + x + ", " + y + ", " + z + ")"; }
    }

    /// <summary>
    /// Keeps the Euler angles it was made from.
    /// </summary>
    public struct Quaternion {

        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z){ return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color {

        public float r, g, b, a;

        public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString(){ return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public static class Mathf {

        /// <summary>
        /// A critically damped spring toward target over Time.deltaTime, reaching it in about smoothTime.
        /// </summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime){
            // Unlike Unity's Mathf.SmoothDamp, there is no maxSpeed limit and no step that stops
            // the result from passing the target.
            float omega = 2f / System.Math.Max(0.0001f, smoothTime);
            float x = omega * Time.deltaTime;
            float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float offset = current - target;
            float pull = (currentVelocity + omega * offset) * Time.deltaTime;
            currentVelocity = (currentVelocity - omega * pull) * decay;
            return target + (offset + pull) * decay;
        }

        public static float Clamp(float value, float min, float max){ return System.Math.Clamp(value, min, max); }
    }

    public static class Random {

        static readonly System.Random random = new System.Random();

        /// <summary>
        /// An int from min up to max, max left out.
        /// </summary>
        public static int RandomRange(int min, int max){ return random.Next(min, max); }

        public static float RandomRange(float min, float max){ return min + (float)random.NextDouble() * (max - min); }

        public static Vector2 insideUnitCircle {
            get {
                double angle = random.NextDouble() * 2 * System.Math.PI, radius = System.Math.Sqrt(random.NextDouble());
                return new Vector2((float)(radius * System.Math.Cos(angle)), (float)(radius * System.Math.Sin(angle)));
            }
        }
    }
}
