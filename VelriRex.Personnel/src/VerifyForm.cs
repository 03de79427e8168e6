using System;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.Personnel
{
    /// <summary>
    /// Asks the operator to type a new PIN code (or social security number) once more. Yes: both
    /// entries are the same; No: they differ; Cancel: the operator gave up.
    /// </summary>
    public class VerifyForm : Form
    {
        private readonly TextBox txtVerify = new TextBox { Left = 12, Top = 32, Width = 260 };

        public VerifyForm(bool pIsPin)
        {
            Text = LanguageLoader.GetText(pIsPin ? "PersonnelView_ConfirmPIN" : "PersonnelView_ConfirmSSN");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(284, 100);
            txtVerify.UseSystemPasswordChar = pIsPin;
            Button btnOk = new Button { Text = LanguageLoader.GetText("String_OK") ?? "OK", Left = 116, Top = 64 };
            Button btnCancel = new Button { Text = LanguageLoader.GetText("String_Cancel") ?? "Cancel", Left = 197, Top = 64, DialogResult = DialogResult.Cancel };
            btnOk.Click += (s, e) => { DialogResult = string.Equals(txtVerify.Text, OrigPin) ? DialogResult.Yes : DialogResult.No; };
            Controls.AddRange(new Control[] { new Label { Text = Text, Left = 12, Top = 10, Width = 260 }, txtVerify, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>The value first typed, which the second entry must match.</summary>
        public string OrigPin { get; set; }
    }
}
