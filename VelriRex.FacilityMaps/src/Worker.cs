using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VelriRex.FacilityMaps
{
    /// <summary>
    /// Shrinks a map picture that is too large to store (over 500K).
    /// </summary>
    public static class Worker
    {
        /// <summary>The largest picture kept: a map is shown at about 445 x 328, so this leaves room to spare.</summary>
        private const int MaxWidth = 1024, MaxHeight = 768;

        /// <summary>Fits the size into MaxWidth x MaxHeight, keeping its proportions; a smaller size stays.</summary>
        public static void RecalcImageDimensions(ref int width, ref int height)
        {
            double scale = Math.Min(1.0, Math.Min((double)MaxWidth / width, (double)MaxHeight / height));
            width = Math.Max(1, (int)(width * scale));
            height = Math.Max(1, (int)(height * scale));
        }

        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, width, height);
            }
            return result;
        }
    }
}
