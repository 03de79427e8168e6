using System.Windows.Forms;

namespace caDBUtils30
{
    /// <summary>
    /// Asks for the UNC name of the communications server that a new live configuration database
    /// is given in a distributed install.
    /// </summary>
    public class FrmComServer : Form
    {
        private readonly TextBox txtComServer = new TextBox { Left = 12, Top = 32, Width = 260, Text = System.Environment.MachineName };

        public FrmComServer()
        {
            Text = "Communication Server";
            ClientSize = new System.Drawing.Size(284, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", Left = 197, Top = 62, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { new Label { Text = "Communication server UNC name", Left = 12, Top = 12, Width = 260 }, txtComServer, ok });
            AcceptButton = ok;
        }

        public string ComSvrUncName
        {
            get { return txtComServer.Text.Trim(); }
        }
    }
}
