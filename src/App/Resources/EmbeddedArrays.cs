/*
 * Holds three fixed tables of numbers, one each of ints, doubles and floats, and hands out single
 * entries by zero-based position; callers must already know which position holds which value.
 */
namespace App.Resources
{
    /// <summary>
    /// Plain numbers the program reads by position: table and grid column positions, colour
    /// channels, sizes, intervals, font sizes and enum values.
    /// </summary>
    internal static class EmbeddedArrays
    {
        /// <summary>
        /// Indices run from 0 to 81, as the row comments mark. GetInt checks no bounds of its own,
        /// so any other index throws IndexOutOfRangeException from the array access.
        /// </summary>
        private static readonly int[] Ints =
        {
            7, 1, 0, 0, 3, 2, 200, 230, 4, 5,                       // 0-9
            6, 10, 6, 900, 600, 120, 0, 122, 204, 131072,           // 10-19
            8192, 300, 30, 32, 0, 0, 0, 0, 0, 52,                   // 20-29
            200, 100, 100, 0, 40, 42, 60, 28, 30, 45,               // 30-39
            48, 37, 38, 170, 200, 160, 2, 150, 120, 215,            // 40-49
            50, 122, 40, 42, 50, 60, 62, 70, 205, 1,                // 50-59
            48, 0, 90, 160, 160, 20, 120, 1, 0, 45,                 // 60-69
            47, 24, 1, 64, 66, 55, 57, 16, 60, 60,                  // 70-79
            64, 6                                                   // 80-81
        };

        /// <summary>
        /// GetDouble takes indices 0 to 6 only.
        /// </summary>
        private static readonly double[] Doubles = { 100, 0.9, 1.0, 1024, 1048576, 1024, 0.3 };

        /// <summary>
        /// GetFloat takes indices 0 to 13 only.
        /// </summary>
        private static readonly float[] Floats = { 0.85f, 0, 12, 0, 0, 9, 10, 9, 9, 16, 9, 9, 14, 0.6f };

        public static int GetInt(int index)
        {
            return Ints[index];
        }

        public static double GetDouble(int index)
        {
            return Doubles[index];
        }

        public static float GetFloat(int index)
        {
            return Floats[index];
        }
    }
}
