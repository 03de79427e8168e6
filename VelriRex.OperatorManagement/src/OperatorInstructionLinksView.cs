using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.OperatorManagement
{
    /// <summary>
    /// Links an operator instruction to a device event: the panel, device type (cat), device number
    /// and event status are the key of an OperatorInstructLink row, which also holds whether the
    /// link is enabled and the alert sound played for the event.
    /// </summary>
    public class OperatorInstructionLinksView : PluginGridNoNameTabBase
    {
        private readonly UltraNumericEditor nePanel = new UltraNumericEditor();
        private readonly UltraNumericEditor neDeviceType = new UltraNumericEditor();
        private readonly UltraNumericEditor neDeviceNo = new UltraNumericEditor();
        private readonly UltraNumericEditor neStatus = new UltraNumericEditor();
        private readonly UltraComboEditor cboInstruction = new UltraComboEditor();
        private readonly UltraCheckEditor chkLinkEnabled = new UltraCheckEditor();
        private readonly UltraCheckEditor chkSoundEnabled = new UltraCheckEditor();
        private readonly UltraTextEditor txtAlertSound = new UltraTextEditor();
        private readonly UltraNumericEditor neSoundInterval = new UltraNumericEditor();
        private readonly UltraLabel[] labels = new UltraLabel[7];

        public OperatorInstructionLinksView()
        {
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            Control[] editors = { nePanel, neDeviceType, neDeviceNo, neStatus, cboInstruction, txtAlertSound, neSoundInterval };
            for (int i = 0; i < editors.Length; i++)
            {
                labels[i] = new UltraLabel { AutoSize = true, Anchor = AnchorStyles.Left };
                editors[i].Width = 300;
                layout.Controls.Add(labels[i], 0, i);
                layout.Controls.Add(editors[i], 1, i);
            }
            chkLinkEnabled.AutoSize = chkSoundEnabled.AutoSize = true;
            layout.Controls.Add(chkLinkEnabled, 1, editors.Length);
            layout.Controls.Add(chkSoundEnabled, 1, editors.Length + 1);
            cboInstruction.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            tpGeneral.Controls.Add(layout);
            layout.BringToFront();

            SetupValueChangeEvents(scMain.Panel2);
            caGrid.KeyFieldName = KeyFieldName;
        }

        protected override void InternalDisableControls()
        {
            DisableControls(tpGeneral);
        }

        protected override void SetLanguageResource()
        {
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            string[] keys = { "String_Panel", "Report_Events_DeviceType", "Mapping_DeviceNo", "String_Status", "OperatorInstructionLinksView_InstructionToUse", "String_AlertSound", "String_Interval" };
            for (int i = 0; i < keys.Length; i++)
                labels[i].Text = LanguageLoader.GetText(keys[i]);
            chkLinkEnabled.Text = LanguageLoader.GetText("OperatorInstructionLinksView_LinkEnabled");
            chkSoundEnabled.Text = LanguageLoader.GetText("String_AlertSoundEnabled");
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            ClearAllBindings(this);

            DataSet instructions = ClientData.GetResultSet("operatorinstructionlookup");
            cboInstruction.ValueMember = "ValueMember";
            cboInstruction.DisplayMember = "DisplayMember";
            cboInstruction.DataSource = instructions != null && instructions.Tables.Count > 0 ? instructions.Tables[0] : null;

            nePanel.DataBindings.Add(new Binding("Value", ds, table + ".pnlno"));
            neDeviceType.DataBindings.Add(new Binding("Value", ds, table + ".cat"));
            neDeviceNo.DataBindings.Add(new Binding("Value", ds, table + ".DeviceNo"));
            neStatus.DataBindings.Add(new Binding("Value", ds, table + ".status"));
            cboInstruction.DataBindings.Add(new Binding("Value", ds, table + ".instructionID"));
            chkLinkEnabled.DataBindings.Add(new Binding("Checked", ds, table + ".instructionsEnabled"));
            chkSoundEnabled.DataBindings.Add(new Binding("Checked", ds, table + ".SoundEnabled"));
            txtAlertSound.DataBindings.Add(new Binding("Text", ds, table + ".AlertNotifySound"));
            neSoundInterval.DataBindings.Add(new Binding("Value", ds, table + ".SoundInterval"));
            UpdateAllBindings(this);

            SetupControls(scMain.Panel2, bc, table, new EventHandler(CallValidateControl));
            // The key of a stored link is fixed; only a new link chooses its device and event.
            AddingNew = InsertMode;
            nePanel.Enabled = neDeviceType.Enabled = neDeviceNo.Enabled = neStatus.Enabled = AddingNew;
            if (AddingNew)
            {
                InsertMode = false;
            }
            base.SetDataBindings();
        }

        protected override void HideColumns()
        {
            foreach (string hiddenColumn in HideColumnsArray())
            {
                HideColumn(hiddenColumn);
            }
            caGrid.TranslateColumns("OperatorInstructionLinksView");
            caGrid.Text = GetEditorCaption;
        }

        protected override ArrayList HideColumnsArray()
        {
            return new ArrayList(new string[] { "caObjectId" });
        }

        /// <summary>The link's key, read from the row's object id on the application server.</summary>
        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            int pnlNo = 0, cat = 0, deviceNo = 0, status = 0;
            ClientData.OperatorInstructLinkFromGuid(pObjectId, ref pnlNo, ref cat, ref deviceNo, ref status);
            return LinkParameters(cat, pnlNo, deviceNo, status);
        }

        private static QueryParamList LinkParameters(int cat, int pnlNo, int deviceNo, int status)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("cat", DbType.Int32, cat);
            parameters.AddParam("pnlno", DbType.Int32, pnlNo);
            parameters.AddParam("DeviceNo", DbType.Int32, deviceNo);
            parameters.AddParam("status", DbType.Int32, status);
            return parameters;
        }

        /// <summary>A new link: the empty OperatorInstructLink table of a key no link has, with one new row.</summary>
        protected override Guid CreateNewDevice()
        {
            string error = null;
            bc = ClientData.GetData(ScreenName, LinkParameters(-1, -1, -1, -1), ref error, DelayedLookups);
            if (bc == null || !string.IsNullOrEmpty(error))
            {
                ShowMessage(error ?? LanguageLoader.GetText("String_Error"));
                bc = null;
                return Guid.Empty;
            }
            Guid id = Guid.NewGuid();
            DataTable table = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
            DataRow row = table.NewRow();
            row["caObjectId"] = id;
            row["instructionsEnabled"] = true;
            table.Rows.Add(row);
            return id;
        }

        protected override Control FirstControlToFocus { get { return nePanel; } set { base.FirstControlToFocus = value; } }

        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_Operator_Instruction_Links"); } }

        protected override string GetDataItemName { get { return "operatorinstructionlinksgrid"; } }

        protected override string KeyFieldName { get { return "caObjectId"; } }

        protected override string ScreenName { get { return "OperatorInstructLink"; } }

        public override bool NoContextMenu { get { return true; } }

        public override string SecurityScreenName { get { return "Operator Instruction Links"; } }
    }
}
