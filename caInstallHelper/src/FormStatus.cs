using System.Drawing;
using System.Windows.Forms;

namespace caInstallHelper
{
    /// <summary>
    /// Borderless window that shows the current install step; FormInstall shows, updates and
    /// hides it.
    /// </summary>
    public class FormStatus : Form
    {
        private readonly Label lblMessage = new Label();

        public FormStatus()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(420, 60);
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.ForeColor = Color.White;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblMessage);
        }

        public void ShowMessage(string msg)
        {
            lblMessage.Text = msg;
            lblMessage.Refresh();
        }
    }
}
