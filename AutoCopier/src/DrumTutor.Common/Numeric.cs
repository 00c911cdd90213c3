using System;

namespace DrumTutor.Common
{
    public static class Numeric
    {
        private static Random random = new Random();

        /// <summary>
        /// A whole number from vMin up to but not including vMax.
        /// </summary>
        public static int RandomNumber(int vMin, int vMax)
        {
            return random.Next(vMin, vMax);
        }
    }
}
