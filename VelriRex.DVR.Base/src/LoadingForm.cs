using System.Drawing;
using System.Windows.Forms;

namespace VelriRex.DVR
{
    /// <summary>
    /// A small borderless window that tells the user what a recorder control is waiting for,
    /// with an optional progress bar.
    /// </summary>
    public class LoadingForm : Form
    {
        private readonly Label lblCaption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Bottom, Visible = false };

        public LoadingForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(320, 90);
            Controls.Add(lblCaption);
            Controls.Add(progressBar);
        }

        public string DisplayCaption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; lblCaption.Refresh(); }
        }

        public void ShowProgressBar(bool show)
        {
            progressBar.Visible = show;
        }

        public void SetProgressBarValue(int value)
        {
            progressBar.Value = value;
        }
    }
}
