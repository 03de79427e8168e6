using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// A text box that takes only the characters its Filter pattern allows, whether typed or
    /// pasted. By default: letters, digits, spaces and - _ . ( ) # &amp; / , the characters a map
    /// name or description is made of.
    /// </summary>
    public class FilteredTextBox : TextBox
    {
        /// <summary>
        /// The default Filter pattern.
        /// </summary>
        public const string NameCharacters = @"^[\p{L}\p{N} \-_.()#&/]*$";

        private Regex filter = new Regex(NameCharacters);

        public FilteredTextBox()
        {
            DataObject.AddPastingHandler(this, OnPasting);
        }

        public string Filter
        {
            get { return filter.ToString(); }
            set { filter = new Regex(value); }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (!filter.IsMatch(e.Text))
                e.Handled = true;
            base.OnPreviewTextInput(e);
        }

        private void OnPasting(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetData(DataFormats.UnicodeText) as string;
            if (text == null || !filter.IsMatch(text))
                e.CancelCommand();
        }
    }
}
