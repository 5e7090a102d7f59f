// Stand-in replacement for the maker's VXNFramework (no registry serves it): colour helpers.
using System;
using System.Drawing;

namespace VXNFramework.Graphic
{
    public static class VXNColorUtil
    {
        /// <summary>Moves each channel toward white by amount (0 = unchanged, 1 = white; clamped); alpha is kept.</summary>
        public static Color Lighten(Color color, double amount)
        {
            double t = Math.Max(0.0, Math.Min(1.0, amount));
            Func<int, int> up = c => (int)Math.Round(c + (255 - c) * t);
            return Color.FromArgb(color.A, up(color.R), up(color.G), up(color.B));
        }
    }
}
