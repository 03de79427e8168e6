using System.Windows.Forms;

namespace VelriRex.Database
{
    /// <summary>Asks for a SQL Server login: user and password, OK or Cancel.</summary>
    public class LoginForm : Form
    {
        public TextBox txtUser = new TextBox { Left = 90, Top = 12, Width = 160 };
        public TextBox txtPassword = new TextBox { Left = 90, Top = 40, Width = 160, UseSystemPasswordChar = true };

        public LoginForm()
        {
            Text = "SQL Server Login";
            ClientSize = new System.Drawing.Size(270, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var ok = new Button { Text = "OK", Left = 94, Top = 72, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Left = 175, Top = 72, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = "User", Left = 12, Top = 15 }, txtUser,
                new Label { Text = "Password", Left = 12, Top = 43 }, txtPassword, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
