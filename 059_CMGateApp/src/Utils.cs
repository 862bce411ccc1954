using System;
using System.Drawing;

namespace CMGateApp
{
    /// <summary>
    /// Sizes icons for the screen's DPI: CalcScalingFactor measures it once, ScaleIcon picks the icon
    /// image for the small-icon size at that scale.
    /// </summary>
    internal static class Utils
    {
        private static float scalingFactor = 1f;

        public static void CalcScalingFactor()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                scalingFactor = g.DpiX / 96f;
        }

        public static Icon ScaleIcon(Icon icon)
        {
            int size = (int)Math.Round(16 * scalingFactor);
            return new Icon(icon, size, size);
        }
    }
}
