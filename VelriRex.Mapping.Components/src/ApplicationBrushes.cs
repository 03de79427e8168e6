using System.Windows.Media;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Brushes the map designer draws its own guides with.
    /// </summary>
    public static class ApplicationBrushes
    {
        /// <summary>
        /// The edge guides shown while an icon or area is dragged: steel blue fading to light.
        /// Frozen, so any thread may use it.
        /// </summary>
        public static readonly Brush WindowGradiantBrush = CreateWindowGradiantBrush();

        private static Brush CreateWindowGradiantBrush()
        {
            LinearGradientBrush brush = new LinearGradientBrush(Colors.SteelBlue, Colors.LightSteelBlue, 90);
            brush.Freeze();
            return brush;
        }
    }
}
