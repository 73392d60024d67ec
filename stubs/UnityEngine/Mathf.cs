// Stand-in for the Unity engine's Mathf and Random: float maths and random numbers.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f) { return System.Math.Abs(f); }
    }

    public static class Random
    {
        static readonly System.Random s_random = new System.Random();

        // min inclusive, max exclusive (min when max <= min).
        public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }

        // min and max inclusive.
        public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
    }
}
