using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.FacilityMaps.ImageEffects
{
    /// <summary>
    /// Adjusts a map picture: brightness, contrast, gamma and inversion, seen in a preview;
    /// GetModifiedImage gives the adjusted copy (the original is not changed).
    /// </summary>
    public class ImageEffectsForm : Form
    {
        private readonly Image original;
        private readonly PictureBox preview = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White };
        private readonly TrackBar brightness = new TrackBar { Minimum = -100, Maximum = 100, TickFrequency = 20 };
        private readonly TrackBar contrast = new TrackBar { Minimum = -100, Maximum = 100, TickFrequency = 20 };
        private readonly TrackBar gamma = new TrackBar { Minimum = 1, Maximum = 50, Value = 10, TickFrequency = 5 };
        private readonly CheckBox invert = new CheckBox { AutoSize = true };

        public ImageEffectsForm(Image image)
        {
            original = image;
            Text = LanguageLoader.GetText("String_Effects");
            Size = new Size(520, 520);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            invert.Text = LanguageLoader.GetText("String_Invert");
            TableLayoutPanel settings = new TableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 2, AutoSize = true };
            settings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
            settings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var line in new[] { Tuple.Create("String_Brightness", (Control)brightness), Tuple.Create("String_Contrast", (Control)contrast), Tuple.Create("String_Gamma", (Control)gamma) })
            {
                settings.Controls.Add(new Label { Text = LanguageLoader.GetText(line.Item1), AutoSize = true, Anchor = AnchorStyles.Left });
                line.Item2.Dock = DockStyle.Fill;
                settings.Controls.Add(line.Item2);
                ((TrackBar)line.Item2).ValueChanged += (s, e) => UpdatePreview();
            }
            settings.Controls.Add(invert);
            invert.CheckedChanged += (s, e) => UpdatePreview();
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = LanguageLoader.GetText("String_Toolbar_Cancel"), DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = LanguageLoader.GetText("String_Ok"), DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.AddRange(new Control[] { preview, settings, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
            UpdatePreview();
        }

        private void UpdatePreview()
        {
            Image old = preview.Image;
            preview.Image = GetModifiedImage();
            if (old != null)
                old.Dispose();
        }

        /// <summary>The picture with the chosen settings.</summary>
        public Image GetModifiedImage()
        {
            float b = brightness.Value / 100f, c = (contrast.Value + 100) / 100f, t = (1 - c) / 2 + b;
            float s = invert.Checked ? -c : c, o = invert.Checked ? 1 - t : t;
            ColorMatrix matrix = new ColorMatrix(new[]
            {
                new[] { s, 0, 0, 0, 0f }, new[] { 0, s, 0, 0, 0f }, new[] { 0, 0, s, 0, 0f }, new[] { 0, 0, 0, 1, 0f }, new[] { o, o, o, 0, 1f }
            });
            Bitmap result = new Bitmap(original.Width, original.Height);
            using (ImageAttributes attributes = new ImageAttributes())
            using (Graphics g = Graphics.FromImage(result))
            {
                attributes.SetColorMatrix(matrix);
                attributes.SetGamma(gamma.Value / 10f);
                g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }
    }
}
