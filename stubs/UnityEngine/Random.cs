// Stand-in for UnityEngine.Random (the engine is not rebuilt): repeatable random numbers for the game's scripts.
using System;

namespace UnityEngine
{
    /// <summary>Random values from one generator with a fixed seed, so every run draws the same sequence.</summary>
    public static class Random
    {
        private const int Steps = 1 << 24;

        private static System.Random generator = new System.Random(12345);

        /// <summary>Starts the sequence again, as the host does for each new start.</summary>
        internal static void Reset()
        {
            generator = new System.Random(12345);
        }

        /// <summary>A float in [0,1], both ends included.</summary>
        public static float value
        {
            get { return generator.Next(Steps + 1) / (float)Steps; }
        }

        /// <summary>A float in [min,max], both ends included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>An int in [min,max), max excluded; min when both are equal, and in (max,min] when max is below min.</summary>
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return (int)(min + (long)(generator.NextDouble() * ((long)max - min)));
            }
            if (min > max)
            {
                return (int)(min - (long)(generator.NextDouble() * ((long)min - max)));
            }
            return min;
        }

        /// <summary>A uniformly distributed point on the sphere of radius 1.</summary>
        public static Vector3 onUnitSphere
        {
            get
            {
                double z = 2.0 * generator.NextDouble() - 1.0;
                double phi = 2.0 * Math.PI * generator.NextDouble();
                double r = Math.Sqrt(1.0 - z * z);
                return new Vector3((float)(r * Math.Cos(phi)), (float)(r * Math.Sin(phi)), (float)z);
            }
        }

        /// <summary>A uniformly distributed rotation.</summary>
        public static Quaternion rotation
        {
            get
            {
                double u1 = generator.NextDouble();
                double u2 = 2.0 * Math.PI * generator.NextDouble();
                double u3 = 2.0 * Math.PI * generator.NextDouble();
                double a = Math.Sqrt(1.0 - u1);
                double b = Math.Sqrt(u1);
                return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
            }
        }
    }
}
