using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// A number box: Up/Down keys and the mouse wheel step the value by Increment, typed text is
    /// taken when it parses, and the value always stays between MinimumValue and MaximumValue.
    /// Every change of Value raises ValueChange.
    /// </summary>
    public class DRAVEVIKNumericUpDown : TextBox
    {
        private double value;

        public DRAVEVIKNumericUpDown()
        {
            MinimumValue = 0;
            MaximumValue = 10000;
            Increment = 1;
            HorizontalContentAlignment = HorizontalAlignment.Right;
            Text = "0";
        }

        public event EventHandler ValueChange;

        public double MinimumValue { get; set; }
        public double MaximumValue { get; set; }
        public double Increment { get; set; }

        public double Value
        {
            get { return value; }
            set
            {
                double clamped = Math.Max(MinimumValue, Math.Min(MaximumValue, value));
                bool changed = clamped != this.value;
                this.value = clamped;
                string text = clamped.ToString(CultureInfo.CurrentCulture);
                if (Text != text)
                    Text = text;
                if (changed && ValueChange != null)
                    ValueChange(this, EventArgs.Empty);
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Value += e.Key == Key.Up ? Increment : -Increment;
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            Value += e.Delta > 0 ? Increment : -Increment;
            e.Handled = true;
            base.OnMouseWheel(e);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            double typed;
            if (double.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed) && typed >= MinimumValue && typed <= MaximumValue)
                Value = typed;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            Text = value.ToString(CultureInfo.CurrentCulture);
            base.OnLostFocus(e);
        }
    }
}
