/*
 * A grid-plus-detail editor for operator instructions: the grid lists the records, and the General
 * tab binds an instruction name and message text to the OperatorInstructions table of the business
 * object bc. Loading reads a record by instructionID and shows its lastUpdated time. Creating a
 * record writes fresh ids into the new row, and saving runs only after validation. The overridden
 * properties give the base class the key field, hidden columns, captions and focus targets, and
 * TextFieldStatement turns a search on the message text into a PATINDEX condition.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace VelriRex.OperatorManagement
{
    public partial class OperatorInstructionsView : PluginGridNoNameTabBase
    {
        #region Constructor

        public OperatorInstructionsView()
        {
            // InitializeComponent must run first, because the next lines use scMain and caGrid,
            // which it configures.
            InitializeComponent();

            SetupValueChangeEvents(scMain.Panel2);

            // The grid's key column comes from the KeyFieldName override, "instructionId".
            caGrid.KeyFieldName = KeyFieldName;
        }

        #endregion

        #region Protected Methods

        protected override void InternalDisableControls()
        {
            DisableControls(tpGeneral);
        }

        protected override void SetLanguageResource()
        {
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            tpGeneral.Text = LanguageLoader.GetText("String_Operator_Instructions");
            lblInstructionName.Text = LanguageLoader.GetText("OperatorInstructionsView_Instruction_Name");
            lblInstructions.Text = LanguageLoader.GetText("OperatorInstructionsView_Instructions");
        }

        #endregion

        #region Data Binding General Methods

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            bool result = false;

            // Returns true whenever the base load succeeds, even if the main table has no rows; in
            // that case the last-change display is left as it was.
            if (base.LoadObjectFromId(pObjectId))
            {
                DataTable mainTable = bc.WriteData.Data.Tables[bc.WriteData.MainTable];

                if (mainTable.Rows.Count > 0)
                {
                    // A null lastUpdated falls back to the current UTC time, so a record with no
                    // stored timestamp still shows a last-change value.
                    if (mainTable.Rows[0]["lastUpdated"] != DBNull.Value)
                    {
                        object obj = mainTable.Rows[0]["lastUpdated"];

                        SetLastChange((DateTime)obj);
                    }
                    else
                    {
                        SetLastChange(DateTime.UtcNow);
                    }
                }
                result = true;
            }
            return result;
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;

            // Existing bindings are cleared first, because adding a second Text binding to a text
            // box that already has one would fail when the view is reloaded.
            PluginBase.ClearAllBindings(this);

            txtInstructionName.DataBindings.Add(
                new System.Windows.Forms.Binding("Text", ds, "OperatorInstructions.instructionName"));
            txtInstructions.DataBindings.Add(
                new System.Windows.Forms.Binding("Text", ds, "OperatorInstructions.instructionMsg"));

            PluginBase.UpdateAllBindings(this);
            
            PluginBase.SetupControls(scMain.Panel2, bc, ds.Tables[bc.WriteData.MainTable].TableName, new EventHandler(CallValidateControl));
            // InsertMode is consumed here: it is copied into AddingNew and then reset, so only the
            // first binding after an insert treats the record as new.
            AddingNew = InsertMode;
            if (AddingNew)
            {
                InsertMode = false;
            }
            caGrid.FormatDate("Last Edit");
            base.SetDataBindings();
        }

        protected override void HideColumns()
        {
            // Use HideColumnsArray to add any additional columns to the design grid
            foreach (string hiddenColumn in HideColumnsArray())
            {
                this.HideColumn(hiddenColumn);
            }

            caGrid.TranslateColumns("OperatorInstructionsView");

            caGrid.Text = GetEditorCaption;
        }

        protected override bool SaveChanges()
        {
            bool retval = false;

            // Saving is tried only when a business object exists, its layer reports OK and
            // validation passes; otherwise false is returned and the base save is never called.
            if (bc != null 
                && bc.BusinessLayerOk
                && IsValid(bc))
            {
                // EndEdit runs before the base save, so whatever it does to the current edit is in
                // place when the data is saved.
                EndEdit();

                if (base.SaveChanges())
                {
                    retval = true;
                }
            }

            return retval;
        }

        #endregion

        #region User Methods

        public override void LoadUserSettings()
        {
            base.LoadUserSettings();
            // An empty grid leaves no record to edit, so the detail controls are disabled.
            if (caGrid.Rows.Count.Equals(0))
            {
                InternalDisableControls();
            }
        }

        #endregion

        #region Overridden virtual methods

        protected override void PostAddNewToView()
        {
            base.PostAddNewToView();
            txtInstructionName.Focus();
        }

        #endregion

        #region Properties

        protected override Control ControlToFocus { get { return txtInstructions; } set { base.ControlToFocus = value; } }

        protected override Control FirstControlToFocus { get { return txtInstructionName; } set { base.FirstControlToFocus = value; } }

        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_Operator_Instructions");}}

        protected override string GetDataItemName { get { return "operatorinstructionsgrid"; } }

        protected override string KeyFieldName { get { return "instructionId"; } }

        protected override ArrayList HideColumnsArray()
        {
            return new ArrayList(new string[] { "instructionID" });
        }

        protected override string ScreenName { get { return "OperatorInstructions"; } }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList retval = new QueryParamList();
            // The selected object's id is passed as the instructionID query parameter, typed as
            // Guid.
            retval.AddParam("instructionID", DbType.Guid, pObjectId);
            return retval;
        }


        protected override Guid CreateNewDevice()
        {
            string msg = null;

            // bc is replaced by the new business object before msg is checked; a non-empty msg
            // means the add failed.
            bc = ClientData.AddNewOperatorInstruction(ref msg, DelayedLookups);

            Guid tempId;
            tempId = Guid.Empty;

            if (String.IsNullOrEmpty(msg))
            {
                AddingNew = true;
                // The same new Guid is written to both instructionID and caObjectId of the first
                // main-table row and is returned, so the caller's id matches the unsaved row.
                tempId = Guid.NewGuid();
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["instructionID"] = tempId;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectId"] = tempId;               
            }
            else
            {
                // On failure the message is shown and Guid.Empty is returned.
                tempId = Guid.Empty;
                ShowMessage(msg);
            }

            return tempId;
        }

        public override bool NoContextMenu { get { return true; } }

        protected override string TextFieldStatement(string fieldStr, string valueStr)
        {
            string statement = string.Empty;

            // Only a search on instructionmsg, compared ignoring case, produces a condition; any
            // other field yields an empty string.
            if (string.Compare(fieldStr, "instructionmsg", true) == 0)
            {
                // Single quotes are doubled so the value stays inside the quoted literal: with
                // fieldStr instructionMsg and value it's, the result is
                // PATINDEX('%it''s%',instructionMsg)  > 0. A null value leaves nothing between the
                // percent signs.
                string safeValue = valueStr == null ? null : valueStr.Replace("'", "''");
                statement = string.Format("PATINDEX('%{0}%',{1})  > 0",
                    safeValue, fieldStr);
            }

            return statement;
        }
        #endregion

        #region Component Security Implementation
        public override string SecurityScreenName { get { return "Operator Instructions" ; } }
        #endregion
    }
}
