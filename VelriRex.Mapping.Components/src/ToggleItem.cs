using System.Windows.Controls.Primitives;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// One entry of a device list: a flat toggle button showing its Text; the caller puts what it
    /// stands for in Tag.
    /// </summary>
    public class ToggleItem : ToggleButton
    {
        public ToggleItem()
        {
            HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
        }

        public string Text
        {
            get { return System.Convert.ToString(Content); }
            set { Content = value; }
        }
    }
}
