using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The alarm shunt groups (screen Shunt, list shuntgroupsgrid): the group (MShunt: ShuntId,
    /// ShuntName) and the inputs it shunts (its Shunt rows: PnlRef, InpRef), as the web client's
    /// shunt group page keeps them: the ticked inputs replace the group's rows at the save.
    /// </summary>
    public class ShuntGroupsView : PluginGridTabBase
    {
        private readonly CheckedListBox clbInputs = new CheckedListBox { Name = "clbInputs", CheckOnClick = true, Size = new Size(360, 220) };

        public ShuntGroupsView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("ShuntGroupsView_ShuntName");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Inputs", clbInputs, 0, width: 360);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 9);
            clbInputs.ItemCheck += delegate { SetChangesMade(); };
            SetupValueChangeEvents(scMain.Panel2);
        }

        public int ShuntId { get; set; }

        protected override string ScreenName { get { return "Shunt"; } }
        public override string SecurityScreenName { get { return "Shunt Groups"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "shuntgroupsgrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_ShuntGroups"); } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID", "ShuntID" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("ShuntGroupsView");
            caGrid.FormatDate("Last Edit");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        protected override void GetPrimaryKeys()
        {
            ShuntId = caGrid.GetIntFieldValue("ShuntID");
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = base.GetParameters(pObjectId);
            parameters.AddParam("ShuntId", DbType.Int32, ShuntId);
            return parameters;
        }

        /// <summary>A new group with the next free group number.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewShuntGroup(ref errString, DelayedLookups);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            ShuntId = MiscUtils.CheckIntNull("ShuntId", row);
            return (Guid)row["caObjectID"];
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();
            if (!base.LoadObjectFromId(pObjectId))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            SetLastChange(row);
            return true;
        }

        /// <summary>The name, and every input of the panels with those of the group ticked.</summary>
        protected override void SetDataBindings()
        {
            ClearAllBindings(scMain.Panel2);
            txtDeviceName.DataBindings.Add(new Binding("Text", bc.WriteData.Data, bc.WriteData.MainTable + ".ShuntName"));
            SetupControls(scMain.Panel2, bc, bc.WriteData.MainTable, CallValidateControl);
            DataTable shunts = bc.WriteData.Data.Tables["Shunt"];
            clbInputs.Items.Clear();
            DataTable inputs = GetStaticTable("allinputlookup");
            if (inputs != null)
                foreach (DataRow input in inputs.Rows)
                {
                    int pnl = MiscUtils.CheckIntNull("PnlRef", input), inp = MiscUtils.CheckIntNull("ValueMember", input);
                    bool inGroup = shunts != null && shunts.Select("PnlRef = " + pnl + " AND InpRef = " + inp).Length > 0;
                    clbInputs.Items.Add(new ShuntInput(pnl, inp, MiscUtils.CheckNull("DisplayMember", input)), inGroup);
                }
            base.SetDataBindings();
        }

        /// <summary>The group has a name; its Shunt rows become the ticked inputs.</summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            if (!IsValid(bc))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            ShuntId = MiscUtils.CheckIntNull("ShuntId", row);
            DataTable shunts = bc.WriteData.Data.Tables["Shunt"];
            if (shunts != null)
            {
                foreach (DataRow shunt in shunts.Select())
                    shunt.Delete();
                foreach (ShuntInput input in clbInputs.CheckedItems)
                {
                    DataRow shunt = shunts.NewRow();
                    shunt["ShuntId"] = ShuntId;
                    shunt["PnlRef"] = input.PnlRef;
                    shunt["InpRef"] = input.InpNo;
                    if (shunts.Columns.Contains("caObjectID"))
                        shunt["caObjectID"] = Guid.NewGuid();
                    if (shunts.Columns.Contains("LastUpdated"))
                        shunt["LastUpdated"] = DateTime.UtcNow;
                    shunts.Rows.Add(shunt);
                }
            }
            return base.SaveChanges();
        }

        /// <summary>An input of a panel in the list, shown by its lookup text.</summary>
        private class ShuntInput
        {
            public readonly int PnlRef, InpNo;
            private readonly string text;
            public ShuntInput(int pnlRef, int inpNo, string text) { PnlRef = pnlRef; InpNo = inpNo; this.text = text; }
            public override string ToString() { return text; }
        }
    }
}
