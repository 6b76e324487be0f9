namespace Jalrinor.Maths
{
    public static class MathHelper
    {
        /// <summary>
        /// Whether a and b lie no further than offset apart.
        /// </summary>
        public static bool Equal(float a, float b, float offset)
        {
            return System.Math.Abs(a - b) <= offset;
        }
    }
}
