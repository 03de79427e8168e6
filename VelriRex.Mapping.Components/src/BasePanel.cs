/*
 * Canvas subclass that overrides its default style key, so a theme style keyed on BasePanel is the
 * one applied, and gives each instance its own empty ContextMenu; m_DrawCommand is an empty string
 * list left for subclasses.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace VelriRex.Mapping.Components
{
    public class BasePanel : Canvas
    {
        static BasePanel()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BasePanel),
                new FrameworkPropertyMetadata(typeof(BasePanel)));

        }
        protected List<string> m_DrawCommand = new List<string>();
        public BasePanel()
        {
            ContextMenu = new ContextMenu();
        }
    }
}
