/*
 * An editing screen for operator responses, with a grid of records above and a General tab that
 * edits one record's response text. The base class calls the overrides here. LoadObjectFromId
 * loads a record and sets its last-change stamp. SetDataBindings binds the text box to the
 * writable data set and sets up validation. SaveChanges checks length and uniqueness before
 * handing off to the base save. CreateNewDevice replaces the business object with a new record,
 * giving it a fresh id and timestamp.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Common;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.OperatorManagement
{
    public class OperatorResponsesView : PluginGridNoNameTabBase
    {
        public OperatorResponsesView()
        {
            InitializeComponent();
            ScreenDeviceType = 51;
            // Runs after InitializeComponent so the editor controls in the lower split panel
            // already exist when their change events are hooked.
            SetupValueChangeEvents(scMain.Panel2);
        }

        protected override void InternalDisableControls()
        {
            DisableControls(tpGeneral);
        }

        protected override void SetLanguageResource()
        {
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            lblResponseText.Text = LanguageLoader.GetText("OperatorResponseView_Response_Text");

        }


        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            if (base.LoadObjectFromId(pObjectId))
            {
                //lastupdated
                DataTable dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                if (dt.Rows.Count > 0)
                {
                    // A null lastUpdated falls back to the current UTC time. With no rows the
                    // stamp is left untouched, but the load still counts as successful.
                    if (dt.Rows[0]["lastUpdated"] != DBNull.Value)
                    {
                        object last = dt.Rows[0]["lastUpdated"];
                        SetLastChange((DateTime)last);
                    }
                    else
                        SetLastChange(DateTime.UtcNow);
                }
                return true;
            }
            return false;
        }


        protected override void SetDataBindings()
        {
            DataSet dataSet = bc.WriteData.Data;
            // Existing bindings are cleared first, because WinForms throws when a second binding
            // is added for the same control property on reload.
            ClearAllBindings(this);

            // Binds to the Description column of the Resp table in the data set.
            txtResponse.DataBindings.Add(new Binding("Text", dataSet, "Resp.Description"));


            //Add the bindings to the UI elements
            UpdateAllBindings(this);

            //do this after the datasource is attached
            SetupControls(scMain.Panel2, bc, dataSet.Tables[bc.WriteData.MainTable].TableName, new EventHandler(CallValidateControl));

            // InsertMode is read once and then reset, so a later reload of the same record is not
            // treated as a new insert.
            AddingNew = InsertMode;
            if (AddingNew)
            {
                InsertMode = false;
            }

            // The "Last Edit" column is date-formatted before sorting, so rows order by that
            // column's formatted values.
            caGrid.FormatDate("Last Edit");
            caGrid.SortGrid();
            base.SetDataBindings();
        }

        protected override void HideColumns()
        {
            ArrayList columns = HideColumnsArray();
            foreach (string ColumnToHide in columns)
            {
                HideColumn(ColumnToHide);
            }
            // Column headers are translated using the screen's resource prefix.
            caGrid.TranslateColumns("OperatorResponseView");
            base.Text = GetEditorCaption;

        }

        protected override bool SaveChanges()
        {
            bool success = false;

            if (bc != null && bc.BusinessLayerOk && IsValid(bc))
            {
                // Length counts every character, including spaces. For example, "Stop now" (8
                // characters) passes, while "Stopped" (7) is rejected by the next check.
                if (txtResponse.Text.Length == 0)
                {
                    ShowMessage(LanguageLoader.GetText("OperatorResponsesView_BlankName"));
                    return success;
                }

                if (txtResponse.Text.Length < 8)
                {
                    ShowMessage(LanguageLoader.GetText("OperatorResponsesView_minimumName"));
                    return success;
                }
                bool PCheckedChanged = false;

                try
                {
                    // The partition check runs only when the trimmed description is unchanged. It
                    // takes the symmetric difference of the checked and loaded partition sets. For
                    // example, checked {A,B} and loaded {B,C} give {A,C}, a count of 2, so the
                    // flag is set.
                    if (bc.WriteData.Data.Tables[0].Rows[0]["Description", DataRowVersion.Original].ToString().Trim() == bc.WriteData.Data.Tables[0].Rows[0]["Description", DataRowVersion.Current].ToString().Trim())
                    {
                        // A newly added row has no Original version, so the lookup throws, the
                        // catch swallows it, and the flag stays false.
                        if (((CheckedPartitionIDs.Union(LoadedCheckedPartitionIds).Except(CheckedPartitionIDs.Intersect(LoadedCheckedPartitionIds))).ToList().Count > 0))
                            PCheckedChanged = true;
                    }
                }
                catch (Exception)
                {

                }

                // An existing text is accepted only when the partition selection changed. This
                // lets partitions be edited without the duplicate-text check blocking the save.
                // EndEdit commits pending control edits before the base save.
                if (!(ClientData.OperatorResponseExists(txtResponse.Text)) || PCheckedChanged)
                {
                    EndEdit();
                    if (base.SaveChanges())
                    {

                        success = true;
                    }
                }
                else
                {
                    ShowMessage("Operator Response already exists!", LanguageLoader.GetText("String_OperatorResponseScreen"));

                }
            }
            return success;
        }

        protected override void PostAddNewToView()
        {
            base.PostAddNewToView();
            txtResponse.Focus();
        }

        protected override Control ControlToFocus
        {
            get
            {
                // The getter always returns the label. A value passed to the setter goes to the
                // base but is not read back here.
                return lblResponseText;
            }
            set
            {
                base.ControlToFocus = value;
            }
        }

        protected override Control FirstControlToFocus
        {
            get
            {
                return txtResponse;
            }
            set
            {
                base.FirstControlToFocus = value;
            }

        }

        #region FieldSecurityHierarchy
        protected override string GetEditorCaption
        {
            get
            {
                return LanguageLoader.GetText("String_OperatorResponseScreen");
            }
        }

        protected override string GetDataItemName
        {
            get { return "operatorresponsegrid"; }
        }
        #endregion

        /// <summary>
        /// Only the object id column is hidden from the grid.
        /// </summary>
        protected override ArrayList HideColumnsArray()
        {
            base.HideColumnsArray();
            return new ArrayList
            {
                "caObjectID"
            };
        }

        protected override string ScreenName
        {
            get { return "OperatorResponse"; }
        }

        protected override Guid CreateNewDevice()
        {
            string errorInfo = null;
            // The business object is replaced by the new record's object, so bindings set up
            // afterwards point at it.
            bc = ClientData.AddNewOperatorResponse(ref errorInfo, DelayedLookups);

            // new Guid() equals Guid.Empty, so the method returns Empty on failure, after showing
            // the error text.
            Guid myGuid = new Guid();

            if (string.IsNullOrEmpty(errorInfo))
            {
                AddingNew = true;
                myGuid = Guid.NewGuid();
                // This assumes the new main table already holds one row, and fills in its id and
                // timestamp.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectId"] = myGuid;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
            }
            else
            {
                myGuid = Guid.Empty;
                ShowMessage(errorInfo);
            }

            return myGuid;
        }

        #region override properties
        /// <summary>
        /// Returning true turns off the context menu for this screen.
        /// </summary>
        public override bool NoContextMenu
        {
            get
            {
                return true;
            }
        }
        public override string SecurityScreenName
        {
            get { return "Operator Responses"; }
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer-created components along with the base control's resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Ultra Save Change To - Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.txtResponse     = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblResponseText = new Infragistics.Win.Misc.UltraLabel();

            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponse)).BeginInit();
            this.SuspendLayout();
            // 
            // scMain
            // 
            this.scMain.Size = new System.Drawing.Size(549, 363);
            this.scMain.SplitterDistance = 139;
            // 
            // caGrid
            // 
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance11;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance12.FontData.BoldAsString = "True";
            appearance12.FontData.Name = "Arial";
            appearance12.FontData.SizeInPoints = 9F;
            appearance12.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance12;
            this.caGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.caGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance13.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance13;
            appearance1.FontData.SizeInPoints = 9F;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance1;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.caGrid.Size = new System.Drawing.Size(549, 139);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Size = new System.Drawing.Size(549, 220);
            // 
            // tcMain
            // 
            this.tcMain.Size = new System.Drawing.Size(549, 220);
            this.tcMain.TabPageMargins.ForceSerialization = true;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(545, 194);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtResponse);
            this.tpGeneral.Controls.Add(this.lblResponseText);
            this.tpGeneral.Size = new System.Drawing.Size(545, 194);
            this.tpGeneral.Controls.SetChildIndex(this.lblResponseText, 0);
            this.tpGeneral.Controls.SetChildIndex(this.txtResponse, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblPartition, 0);
            this.tpGeneral.Controls.SetChildIndex(this.cboPartitionGroups, 0);
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.Location = new System.Drawing.Point(105, 42);
            this.fieldSecurityComponent.SetSecurityKey(this.cboPartitionGroups, "Partition Groups");
            this.cboPartitionGroups.Size = new System.Drawing.Size(360, 21);
            // 
            // lblPartition
            // 
            this.lblPartition.Location = new System.Drawing.Point(9, 42);
            this.fieldSecurityComponent.SetSecurityKey(this.lblPartition, "Partition Groups");
            // 
            // txtResponse
            // 
            this.txtResponse.Location = new System.Drawing.Point(105, 16);
            this.txtResponse.Name = "txtResponse";
            this.fieldSecurityComponent.SetSecurityKey(this.txtResponse, "Response Text");
            this.txtResponse.Size = new System.Drawing.Size(360, 21);
            this.txtResponse.TabIndex = 16;
            // 
            // lblResponseText
            // 
            this.lblResponseText.AutoSize = true;
            this.lblResponseText.Location = new System.Drawing.Point(9, 19);
            this.lblResponseText.Name = "lblResponseText";
            this.fieldSecurityComponent.SetSecurityKey(this.lblResponseText, "Response Text");
            this.lblResponseText.Size = new System.Drawing.Size(80, 14);
            this.lblResponseText.TabIndex = 15;
            this.lblResponseText.Text = "Response Text";
            // 
            // OperatorResponsesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "OperatorResponsesView";
            this.Size = new System.Drawing.Size(549, 385);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponse)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region UI Controls
        /// <summary>
        /// The container for designer components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer               components;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtResponse;
        private Infragistics.Win.Misc.UltraLabel               lblResponseText;

        #endregion

    }
}
