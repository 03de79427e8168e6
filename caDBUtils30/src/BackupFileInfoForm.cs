using System.Windows.Forms;
using VelriRex.Database;

namespace caDBUtils30
{
    /// <summary>
    /// Reads the header of a backup file through the chosen server and lists it. IsSuccessful,
    /// MainMessage and DetailedMessage tell the caller whether the read worked before the window
    /// is shown.
    /// </summary>
    public class BackupFileInfoForm : Form
    {
        private readonly OperationResults results = new OperationResults();

        public BackupFileInfoForm(string backupFile, string server, string uid, string pwd)
        {
            Text = "Backup File Information";
            ClientSize = new System.Drawing.Size(480, 520);
            StartPosition = FormStartPosition.CenterParent;
            BackupFileInfo info = new DatabaseHelper().BackupFileInfomation(server, backupFile, uid, pwd, results);
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = info, ToolbarVisible = false, HelpVisible = false });
        }

        public bool IsSuccessful
        {
            get { return results.IsSuccessful; }
        }

        public string MainMessage
        {
            get { return results.MainMessage + "\r\n" + results.ErrorDetails; }
        }

        public string DetailedMessage
        {
            get { return Text; }
        }
    }
}
