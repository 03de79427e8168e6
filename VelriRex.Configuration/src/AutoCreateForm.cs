using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The devices of a panel just added, made at once (PanelView's auto-create, when the system
    /// settings ask for it): for each kind chosen (readers, inputs, relays), every device number up
    /// to the panel model's physical count (GetDevLimits) that the panel does not hold yet is made
    /// through the server's own new-device records, named after its kind and number, enabled, and
    /// saved into the operator's partitions.
    /// </summary>
    public class AutoCreateForm : Form
    {
        private readonly int pnlNo;
        private readonly UltraCheckEditor chkReaders = new UltraCheckEditor { Name = "chkReaders", Checked = true, AutoSize = true },
            chkInputs = new UltraCheckEditor { Name = "chkInputs", Checked = true, AutoSize = true }, chkRelays = new UltraCheckEditor { Name = "chkRelays", Checked = true, AutoSize = true };

        public AutoCreateForm(int pnlNo, string panelName)
        {
            this.pnlNo = pnlNo;
            Text = LanguageLoader.GetText("SystemSettings_PromptToAutoCreatePanelDevices") + " - " + panelName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 145);
            Controls.Add(new UltraLabel { AutoSize = true, Location = new Point(12, 12), Text = LanguageLoader.GetText("String_Panel") + ": " + pnlNo + " " + panelName });
            AddKind(chkReaders, "String_Readers", GroupType.Door, 0);
            AddKind(chkInputs, "String_Inputs", GroupType.Input, 1);
            AddKind(chkRelays, "String_Relays", GroupType.Relay, 2);
            UltraButton create = new UltraButton { Name = "btnCreate", Text = LanguageLoader.GetText("String_OK", "OK"), Location = new Point(190, 108) };
            UltraButton cancel = new UltraButton { Text = LanguageLoader.GetText("String_Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(271, 108) };
            create.Click += delegate { CreateDevices(); };
            Controls.AddRange(new Control[] { create, cancel });
            CancelButton = cancel;
        }

        /// <summary>
        /// The number of devices of the kind on the panel's model; readers have no physical count (GetDevLimits), so theirs is
        /// the model's maximum, within the readers a panel takes (cMaxReaders, as the server's new reader).
        /// </summary>
        private void AddKind(UltraCheckEditor check, string textKey, GroupType group, int line)
        {
            DevLimitsClass limits = ClientData.GetDevLimits(pnlNo, group);
            check.Tag = group == GroupType.Door ? Math.Min(limits.MaxDevice, KnownConstants.cMaxReaders) : limits.MaxPhysical;
            check.Text = LanguageLoader.GetText(textKey) + " (" + check.Tag + ")";
            check.Location = new Point(12, 36 + line * 24);
            Controls.Add(check);
        }

        /// <summary>Makes the missing devices of each chosen kind; the first refusal stops the rest.</summary>
        private void CreateDevices()
        {
            string error = null;
            if (chkReaders.Checked)
                error = Create((int)chkReaders.Tag, "RdrNo", "ReaderName", "String_Reader", ClientData.ReaderExists, "ReaderPriority", ReaderPriorityDefaults,
                    n => { string e = null; BusinessLayerClass bc = ClientData.AddNewReader(pnlNo, ref e, true, false); return Tuple.Create(bc, e); });
            if (error == null && chkInputs.Checked)
                error = Create((int)chkInputs.Tag, "InpNo", "InputName", "String_Input", ClientData.InputExists, "Input", InputDefaults,
                    n => { string e = null; BusinessLayerClass bc = ClientData.AddNewInput(pnlNo, ref e, true, n); return Tuple.Create(bc, e); });
            if (error == null && chkRelays.Checked)
                error = Create((int)chkRelays.Tag, "RelNo", "RelayName", "String_Relay", ClientData.RelayExists, "Relay", RelayDefaults,
                    n => { string e = null; BusinessLayerClass bc = ClientData.AddNewRelay(pnlNo, ref e, true, n); return Tuple.Create(bc, e); });
            if (error != null)
            {
                MessageBox.Show(error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The values that each device's screen gives its new record (ReaderView PriFName/PriValue in the reader's priority row,
        /// InputView InpFName/InpValue and the empty category mask, RelayView RelFName/RelValue), so that a device made here
        /// opens and saves in its screen as one made there.
        /// </summary>
        private static readonly Tuple<string, int>[] ReaderPriorityDefaults = {
            Tuple.Create("FDPrior", 10), Tuple.Create("OTLPrior", 30), Tuple.Create("DuPrior", 5), Tuple.Create("TrkPrior", 20),
            Tuple.Create("VPrior", 40), Tuple.Create("APBPrior", 40), Tuple.Create("OTHPrior", 50), Tuple.Create("ManPrior", 60),
            Tuple.Create("BypPrior", 60), Tuple.Create("FreePrior", 60), Tuple.Create("PINPrior", 70), Tuple.Create("ValidPrior", 70) };
        private static readonly Tuple<string, int>[] InputDefaults = {
            Tuple.Create("InpTz", 0), Tuple.Create("InpDelay", 0), Tuple.Create("InpReset", 0), Tuple.Create("Priority", 50),
            Tuple.Create("AlertLimit", 0), Tuple.Create("LimitSchedule", 0), Tuple.Create("Categories", 0) };
        private static readonly Tuple<string, int>[] RelayDefaults = {
            Tuple.Create("RelTime", 0), Tuple.Create("TrackTz", 0), Tuple.Create("ManualPriv", 0), Tuple.Create("Priority", 60) };

        private string Create(int count, string numberColumn, string nameColumn, string kindKey, Func<int, int, bool> exists,
            string defaultsTable, Tuple<string, int>[] defaults, Func<int, Tuple<BusinessLayerClass, string>> addNew)
        {
            for (int number = 1; number <= count; number++)
            {
                if (exists(pnlNo, number))
                    continue;
                Tuple<BusinessLayerClass, string> created = addNew(number);
                if (!string.IsNullOrEmpty(created.Item2) || created.Item1 == null || !created.Item1.BusinessLayerOk)
                    return created.Item2;
                DataRow row = created.Item1.WriteData.Data.Tables[created.Item1.WriteData.MainTable].Rows[0];
                row["caObjectID"] = Guid.NewGuid();
                row["PnlRef"] = pnlNo;
                row[numberColumn] = number;
                row[nameColumn] = LanguageLoader.GetText(kindKey) + " " + number;
                if (row.Table.Columns.Contains("Enabled"))
                    row["Enabled"] = true;
                DataTable defaultsRows = created.Item1.WriteData.Data.Tables[defaultsTable];
                if (defaultsRows != null && defaultsRows.Rows.Count > 0)
                    foreach (Tuple<string, int> value in defaults)
                        defaultsRows.Rows[0][value.Item1] = value.Item2;
                string message = ClientData.SetData(created.Item1.WriteData);
                // As the device's own screen saves a new one: into the operator's partitions, where the partitioned lists find it.
                if (string.IsNullOrEmpty(message))
                {
                    QueryParamList ids = new QueryParamList();
                    ids.AddParam("id", DbType.Guid, row["caObjectID"]);
                    message = ClientData.AddToPartition(Guid.Empty, ids, ClientData.CurrentOperator.OperatorId);
                }
                if (!string.IsNullOrEmpty(message))
                    return message;
            }
            return null;
        }
    }
}
