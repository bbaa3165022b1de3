// Stand-in for the engine's Mathf.
namespace UnityEngine {
    public static class Mathf {
        public static float Abs(float f) {
            return System.Math.Abs(f);
        }

        /// <summary>
        /// Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which does not
        /// throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) {
            return System.Math.Clamp(value, min, max);
        }
    }
}
