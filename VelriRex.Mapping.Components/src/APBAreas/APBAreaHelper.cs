/*
 * Builds a VisualBrush that paints a half-transparent, centered text label, for use where a Brush
 * is accepted. A transparent Border is bound to the element's actual width and height and holds a
 * TextBlock whose font size is bound to the element's width. Polygon elements instead get a fixed
 * font size.
 */
namespace VelriRex.Mapping.Components.APBAreas
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Defines the <see cref="ApbAreaHelper" />
    /// </summary>
    internal class ApbAreaHelper
    {
        /// <summary>
        /// The TextBrush
        /// </summary>
        /// <param name="element">The element<see cref="FrameworkElement"/></param>
        /// <param name="text">The text<see cref="string"/></param>
        /// <param name="background">The background<see cref="Brush"/></param>
        /// <returns>The <see cref="VisualBrush"/></returns>
        public static VisualBrush TextBrush(FrameworkElement element, string text, Brush background)
        {
            var border = new Border
            {
                Background = Brushes.Transparent,
                BorderThickness = new Thickness(1f),
                BorderBrush = Brushes.Transparent
            };
            // Binding to the element's actual size keeps the border, and so the brush's visual,
            // matching the element whenever it is resized.
            var bind = new Binding("ActualHeight") { Source = element };
            var bind1 = new Binding("ActualWidth") { Source = element };
            border.SetBinding(FrameworkElement.WidthProperty, bind1);
            border.SetBinding(FrameworkElement.HeightProperty, bind);
            var textblock = new TextBlock
            {
                Padding = new Thickness(2),
                Text = text,
                Opacity = 0.5f,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            // The font size follows the element's actual width through ArithmeticConverter, with
            // "*0.1" as the converter parameter.
            var binding = new Binding("ActualWidth") { Source = element, Converter = new ArithmeticConverter(), ConverterParameter = "*0.1" };
            textblock.SetBinding(TextBlock.FontSizeProperty, binding);
            if (element is Polygon)
            {
                // Setting a local value here replaces the font-size binding, so polygons keep a
                // fixed size of 14 whatever their width.
                textblock.FontSize = 14d;
            }

            border.Child = textblock;
            // With Stretch.None the border is drawn at its own bound size instead of being scaled
            // to the filled area.
            var brush = new VisualBrush
            {
                Stretch = Stretch.None,
                Visual = border
            };
            return brush;
        }
    }
}
