using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.GuardStation
{
    /// <summary>
    /// The photos of the events the guard sees, one chosen at a time from the list: its picture,
    /// title and event date.
    /// </summary>
    public class PhotoForm : Form
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Left, Width = 200, IntegralHeight = false };
        private readonly Label title = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public PhotoForm()
        {
            Text = LanguageLoader.GetText("String_Photo", "Photo");
            Size = new Size(560, 360);
            TopMost = true;
            ShowInTaskbar = false;
            Controls.Add(picture);
            Controls.Add(title);
            Controls.Add(list);
            list.FormattingEnabled = true;
            list.Format += (s, e) => { PhotoProperties p; if (Photos.TryGetValue((string)e.ListItem, out p)) e.Value = p.Title; };
            list.SelectedIndexChanged += (s, e) => { if (list.SelectedItem != null) ShowPhoto((string)list.SelectedItem, null); };
        }

        /// <summary>The photos by the event's sequence number.</summary>
        public Dictionary<string, PhotoProperties> Photos { get; } = new Dictionary<string, PhotoProperties>();

        /// <summary>Lists the photos and shows the one under key; dateText, when given, stands for its date.</summary>
        public void SetFormProperties(string key, string dateText)
        {
            list.Items.Clear();
            list.Items.AddRange(Photos.Keys.Cast<object>().ToArray());
            ShowPhoto(key, dateText);
        }

        private void ShowPhoto(string key, string dateText)
        {
            PhotoProperties p;
            if (!Photos.TryGetValue(key, out p)) return;
            picture.Image = p.Photo;
            title.Text = p.Title + Environment.NewLine + (dateText ?? (p.Edate.HasValue ? p.Edate.Value.ToString() : string.Empty));
        }
    }
}
