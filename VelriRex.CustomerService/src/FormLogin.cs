using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using VelriRex.KnownObjects;

namespace VelriRex.CustomerService
{
    /// <summary>
    /// Signs a CardAccess operator in: the login name and password must match an operator of the
    /// live configuration database that the settings file names.
    /// </summary>
    public class FormLogin : Form
    {
        private readonly TextBox txtUser = new TextBox { Left = 90, Top = 12, Width = 170 };
        private readonly TextBox txtPassword = new TextBox { Left = 90, Top = 40, Width = 170, UseSystemPasswordChar = true };

        public bool LoginSuccess { get; set; }

        public FormLogin()
        {
            Text = "CardAccess Customer Service Login";
            ClientSize = new System.Drawing.Size(280, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            var ok = new Button { Text = "Login", Left = 104, Top = 72 };
            var cancel = new Button { Text = "Cancel", Left = 185, Top = 72, DialogResult = DialogResult.Cancel };
            ok.Click += buttonLogin_Click;
            Controls.AddRange(new Control[] { new Label { Text = "Login name", Left = 12, Top = 15, Width = 75 }, txtUser,
                new Label { Text = "Password", Left = 12, Top = 43, Width = 75 }, txtPassword, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            try
            {
                LoginSuccess = IsOperator(txtUser.Text.Trim(), txtPassword.Text);
                if (LoginSuccess)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                MessageBox.Show("Invalid login name or password.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// True when the stored password hash of the login equals the hash of the password.
        /// </summary>
        public static bool IsOperator(string login, string password)
        {
            var settings = CommonUtils.GetSettings();
            using (var con = new SqlConnection(CommonUtils.GetConnectionString(settings.LiveConfigurationServer, settings.LiveConfigurationDatabase)))
            using (var cmd = new SqlCommand("SELECT OperPassword FROM Operators WHERE OperLoginName = @login", con))
            {
                cmd.Parameters.AddWithValue("@login", login);
                con.Open();
                object stored = cmd.ExecuteScalar();
                return stored != null && Convert.ToString(stored) == CurrentOperatorClass.GenerateHashedPassword(password);
            }
        }
    }
}
