using System.Drawing;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.Shell
{
    /// <summary>A message to the operator with an OK button that the caller handles.</summary>
    public class FormUserMessage : Form
    {
        public Button buttonOk = new Button();
        private readonly Label lblText = new Label();

        public FormUserMessage()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 120);
            Text = LanguageLoader.GetText("GUI_APP_TITLE");
            lblText.SetBounds(12, 12, 396, 60);
            buttonOk.Text = "OK";
            buttonOk.SetBounds(333, 84, 75, 25);
            Controls.Add(lblText);
            Controls.Add(buttonOk);
            AcceptButton = buttonOk;
        }

        public void SetText(string text)
        {
            lblText.Text = text;
        }
    }
}
