using System.Data;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.Personnel
{
    /// <summary>Lists the legacy access assignments of the badge for the operator to review.</summary>
    public class LegacyCheckView : Form
    {
        private readonly DataGridView grdLegacy = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public LegacyCheckView()
        {
            Text = LanguageLoader.GetText("PersonnelView_LegacyCheck");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 300);
            Button btnClose = new Button { Text = LanguageLoader.GetText("String_CloseShortCut") ?? "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(grdLegacy);
            Controls.Add(btnClose);
            CancelButton = btnClose;
        }

        public void SetupLegacyCheck(DataTable pData)
        {
            grdLegacy.DataSource = pData;
        }
    }
}
