// Stand-in for Infragistics.Windows.Editors.XamMaskedEditor: a TextBox whose Value is its text. With a Mask set
// (# a digit, A a letter, & any character, others literal, as many as the mask has), text that does not fit the
// mask when editing ends is kept out of Value and raises EditModeValidationError.
using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Editors.Events;

[assembly: System.Windows.Markup.XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

namespace Infragistics.Windows.Editors
{
    public class XamMaskedEditor : TextBox
    {
        private object value;

        public string Mask { get; set; }

        public event EventHandler<EditModeValidationErrorEventArgs> EditModeValidationError;

        public object Value
        {
            get { return value; }
            set { this.value = value; Text = Convert.ToString(value); }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            if (Fits(Text, Mask))
                value = Text;
            else if (EditModeValidationError != null)
                EditModeValidationError(this, new EditModeValidationErrorEventArgs(this));
        }

        private static bool Fits(string text, string mask)
        {
            if (string.IsNullOrEmpty(mask)) return true;
            if (text.Length != mask.Length) return false;
            for (int i = 0; i < mask.Length; i++)
            {
                char m = mask[i], c = text[i];
                bool ok = m == '#' ? char.IsDigit(c) : m == 'A' ? char.IsLetter(c) : m == '&' || c == m;
                if (!ok) return false;
            }
            return true;
        }
    }
}

namespace Infragistics.Windows.Editors.Events
{
    public class EditModeValidationErrorEventArgs : EventArgs
    {
        public EditModeValidationErrorEventArgs(XamMaskedEditor editor)
        {
            Editor = editor;
        }

        public XamMaskedEditor Editor { get; private set; }
    }
}
