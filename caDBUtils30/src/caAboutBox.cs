using System.Reflection;
using System.Windows.Forms;

namespace caDBUtils30
{
    /// <summary>
    /// About box: the program's title and version.
    /// </summary>
    public class caAboutBox : Form
    {
        public caAboutBox()
        {
            Text = "About";
            ClientSize = new System.Drawing.Size(300, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            var ok = new Button { Text = "OK", Left = 213, Top = 66, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { new Label { Left = 12, Top = 12, Width = 276, Height = 48,
                Text = "CardAccess 4K Database Utilities\r\nVersion " + Assembly.GetExecutingAssembly().GetName().Version }, ok });
            AcceptButton = ok;
        }
    }
}
