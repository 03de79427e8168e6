using System;
using System.Windows.Forms;

namespace VelriRex.CustomerService
{
    /// <summary>
    /// The tool's window: opens the LDAP, manual archive and both post release fix forms. Started with
    /// index 11 (as caInstallHelper does after a service pack), it first runs the service pack's
    /// post-install scripts.
    /// </summary>
    public class FormMain : Form
    {
        public const int PostScriptsIndex = 11;
        private readonly int initialIndex;

        public FormMain(int initialIndex)
        {
            this.initialIndex = initialIndex;
            Text = "CardAccess Customer Service Utility";
            ClientSize = new System.Drawing.Size(260, 194);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            AddButton("LDAP Settings", 12, () => new FormLdap().ShowDialog(this));
            AddButton("Manual Archive", 56, () => new FormManualArchive().ShowDialog(this));
            AddButton("Post Release Fixes", 100, () => new FormPostFix().ShowDialog(this));
            AddButton("Post Release Fixes for 1.1.16", 144, () => new FormPostFix2().ShowDialog(this));
            Shown += FormMain_Shown;
        }

        private void AddButton(string text, int top, Action open)
        {
            var button = new Button { Text = text, Left = 30, Top = top, Width = 200, Height = 34 };
            button.Click += (s, e) => open();
            Controls.Add(button);
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            if (initialIndex == PostScriptsIndex)
            {
                FormPostFix.ExecutePostScripts();
            }
        }
    }
}
