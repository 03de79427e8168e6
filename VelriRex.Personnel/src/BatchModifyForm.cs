using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Personnel
{
    /// <summary>
    /// Renames one company, department or location for every person who has it: the operator types
    /// the new name, and the application server writes it (ClientData.SingleFieldBatchModify).
    /// </summary>
    public static class BatchModifyForm
    {
        /// <summary>True when the new name was written; pStatusDescription then holds it.</summary>
        public static bool Execute(SingleFieldBatchModifyType pType, int pKeyValue, string pCurrentText, ref string pStatusDescription)
        {
            using (Form form = new Form())
            {
                TextBox txtNewValue = new TextBox { Text = pCurrentText, Left = 12, Top = 32, Width = 300 };
                Button btnOk = new Button { Text = LanguageLoader.GetText("String_OK") ?? "OK", Left = 156, Top = 64, DialogResult = DialogResult.OK };
                Button btnCancel = new Button { Text = LanguageLoader.GetText("String_Cancel") ?? "Cancel", Left = 237, Top = 64, DialogResult = DialogResult.Cancel };
                form.Text = LanguageLoader.GetText("String_BatchModify") + " " + LanguageLoader.GetText("String_" + pType);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new System.Drawing.Size(324, 100);
                form.Controls.AddRange(new Control[] { new Label { Text = LanguageLoader.GetText("BatchModify_Warning_Text"), Left = 12, Top = 8, Width = 300 }, txtNewValue, btnOk, btnCancel });
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;
                string newValue = txtNewValue.Text;
                if (form.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(newValue = txtNewValue.Text.Trim()) || newValue == pCurrentText)
                    return false;
                string error = ClientData.SingleFieldBatchModify(pType, pKeyValue, newValue);
                if (!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(error);
                    return false;
                }
                pStatusDescription = newValue;
                return true;
            }
        }
    }
}
