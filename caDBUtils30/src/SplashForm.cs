using System.Drawing;
using System.Windows.Forms;

namespace caDBUtils30
{
    /// <summary>
    /// Borderless window shown while the main form loads its settings and server lists.
    /// </summary>
    public class SplashForm : Form
    {
        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.SteelBlue;
            Size = new Size(400, 120);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                ForeColor = Color.White,
                Font = new Font(Font.FontFamily, 12F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "CardAccess 4K Database Utilities\r\nLoading, please wait ..."
            });
        }
    }
}
