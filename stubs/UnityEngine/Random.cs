// Stand-in for Unity's UnityEngine.Random: a seedable pseudo-random source.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();
        public static int seed { set => rng = new System.Random(value); }

        // max excluded; max <= min gives min
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        // both ends included, in either order
        public static float Range(float min, float max) => min + (max - min) * (float)(rng.Next(0, 16777217) / 16777216.0);
    }
}
