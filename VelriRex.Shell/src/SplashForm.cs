using System.Drawing;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.Shell
{
    /// <summary>The wait window shown while the plug-ins load; it shows the latest message.</summary>
    public class SplashForm : Form
    {
        private readonly Label lblMessage = new Label();

        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 90);
            Text = LanguageLoader.GetText("GUI_APP_TITLE");
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblMessage);
        }

        public void UpdateSplashMsg(string msg)
        {
            lblMessage.Text = msg;
            lblMessage.Refresh();
        }
    }
}
