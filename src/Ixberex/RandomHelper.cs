using System;

namespace Ixberex
{
    /// <summary>
    /// Seedable random numbers. The int Range excludes max; the float Range lies in [min, max).
    /// </summary>
    public static class RandomHelper
    {
        private static int s_Seed = Environment.TickCount;
        private static Random s_Random = new Random(s_Seed);

        public static int seed
        {
            get { return s_Seed; }
            set
            {
                s_Seed = value;
                s_Random = new Random(value);
            }
        }

        public static int Range(int min, int max)
        {
            return s_Random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)s_Random.NextDouble() * (max - min);
        }
    }
}
