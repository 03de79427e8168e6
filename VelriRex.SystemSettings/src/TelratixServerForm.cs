using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Languages;

namespace VelriRex.SystemSettings
{
    /// <summary>
    /// Asks for the name and the IP address of a central-station (TELRATIX) workstation, for the
    /// add and edit buttons of the System Settings screen.
    /// </summary>
    public class TelratixServerForm : Form
    {
        private readonly UltraTextEditor txtServerName = new UltraTextEditor();
        private readonly UltraTextEditor txtIPAddress = new UltraTextEditor();

        public TelratixServerForm()
        {
            Text = LanguageLoader.GetText("String_AddTelratixServer");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            AddRow(LanguageLoader.GetText("String_UNC_Name"), txtServerName, 12);
            AddRow(LanguageLoader.GetText("String_IP_Address"), txtIPAddress, 42);
            var btnOk = new UltraButton { Text = LanguageLoader.GetText("String_Ok"), DialogResult = DialogResult.OK, Location = new Point(180, 75), Size = new Size(80, 25) };
            var btnCancel = new UltraButton { Text = LanguageLoader.GetText("String_Toolbar_Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(268, 75), Size = new Size(80, 25) };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void AddRow(string caption, Control editor, int top)
        {
            Controls.Add(new UltraLabel { Text = caption, Location = new Point(12, top + 3), Size = new Size(110, 18) });
            editor.Location = new Point(128, top);
            editor.Size = new Size(220, 21);
            Controls.Add(editor);
        }

        public string ServerName
        {
            get { return txtServerName.Text; }
            set { txtServerName.Text = value; }
        }

        public string IPAddress
        {
            get { return txtIPAddress.Text.Trim(); }
            set { txtIPAddress.Text = value; }
        }
    }
}
