using System.Drawing;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.GuardStation
{
    /// <summary>Asks the guard's response to an event; OK needs some text.</summary>
    public class EventResponseForm : Form
    {
        private readonly TextBox response = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        private EventResponseForm(string caption, string title, string description)
        {
            Text = caption;
            Size = new Size(420, 260);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = LanguageLoader.GetText("String_OK", "OK"), DialogResult = DialogResult.OK, Enabled = false, Dock = DockStyle.Right };
            var cancel = new Button { Text = LanguageLoader.GetText("String_Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            response.TextChanged += (s, e) => ok.Enabled = response.Text.Trim().Length > 0;
            Controls.Add(response);
            Controls.Add(new Label { Text = title + ": " + description, Dock = DockStyle.Top, Height = 36 });
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The response entered, or null when the guard cancels.</summary>
        public static string Ask(IWin32Window owner, string caption, string title, string description)
        {
            using (var form = new EventResponseForm(caption, title, description))
                return form.ShowDialog(owner) == DialogResult.OK ? form.response.Text.Trim() : null;
        }
    }
}
