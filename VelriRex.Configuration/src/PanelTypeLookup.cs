using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The panel's type, chosen by the operator when the panel did not report it after it was added
    /// (PanelView's auto-create): the panel types of the application server (GetPanelTypes: their
    /// PanelType and Description), the one last chosen selected.
    /// </summary>
    public class PanelTypeLookup : Form
    {
        private readonly UltraComboEditor cboPanelType = new UltraComboEditor { Name = "cboPanelType", Location = new Point(12, 36), Width = 300 };

        public PanelTypeLookup()
        {
            Text = LanguageLoader.GetText("String_PanelTypeSelection");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(326, 110);
            UltraLabel label = new UltraLabel { AutoSize = true, Location = new Point(12, 12), Text = LanguageLoader.GetText("String_SelectPanelType") };
            UltraButton ok = new UltraButton { Text = LanguageLoader.GetText("String_OK", "OK"), DialogResult = DialogResult.OK, Location = new Point(156, 72) };
            UltraButton cancel = new UltraButton { Text = LanguageLoader.GetText("String_Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(237, 72) };
            Controls.AddRange(new Control[] { label, cboPanelType, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            DataSet types = ClientData.GetPanelTypes();
            if (MiscUtils.GotData(types))
            {
                cboPanelType.ValueMember = "PanelType";
                cboPanelType.DisplayMember = "Description";
                cboPanelType.DataSource = types.Tables[0];
            }
        }

        /// <summary>The chosen panel type (the one to start on, before the dialog is shown).</summary>
        public int SelectedPanelType
        {
            get { return cboPanelType.Value == null || cboPanelType.Value == DBNull.Value ? 0 : Convert.ToInt32(cboPanelType.Value); }
            set { cboPanelType.Value = value; }
        }
    }
}
