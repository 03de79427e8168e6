/*
 * Runs the pages of a script-building wizard form. The picked event category filters the status
 * list and sets PanelType and DeviceTypes. The DeviceCode column of the picked status row then
 * decides which static table fills the device combo, which pickers show, and which pages Next and
 * Back skip. ClosingFormNext handlers cancel a move while required choices are missing. The last
 * pages build the script text and save it through bc, which LoadScreenData and CreateNewDevice
 * replace. Static helpers turn the changed rows of a DataSet into lines of script calls, and
 * CreateNewDevice reads the scriptId that CheckScriptLinkExistace sends.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.WizardControl;
using VelriRex.Plugin.Common;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Scripting
{
    public partial class ScriptWizardView : Form
    {
        #region PROPERTIES

        /// <summary>
        /// The is used as a relay point in order to inform the parent UserControl
        /// (Child MDI) that  the state of the PanelType variable has been changed.
        /// </summary>
        public event EventHandler PanelTypeChanged;

        /// <summary>
        /// This is used as a criteria to decide in what panel to select device.
        /// </summary>
        public PanelTypes PanelType
        {
            get
            {
                return this.panelType;
            }
            set
            {
                // Assigning the value it already holds stores nothing and raises nothing, so
                // listeners hear only real changes. When the value does change, the field is
                // updated before PanelTypeChanged fires, so a handler that reads PanelType sees
                // the new value.
                if ((this.panelType != value))
                {
                    this.panelType = value;
                    if ((this.PanelTypeChanged != null))
                    {
                        this.PanelTypeChanged(this, new EventArgs());
                    }

                   
                }
            }
        }

        /// <summary>
        /// This is used as a criteria to decide in which panel to select device.
        /// </summary>
        [CLSCompliant(false)]
        public DeviceType DeviceTypes
        {
            get
            {
                return this.deviceType;
            }
            set
            {
                // Unlike PanelType, this setter raises no event. cmbScriptType_SelectionChanged
                // sets it by casting the category number.
                this.deviceType = value;
            }
        }

        /// <summary>
        /// Set by wpScriptPrivilege_ClosingFormNext from GenerateScriptText.
        /// wpScriptInfo_ClosingFormNext refuses to save while it is null or empty.
        /// </summary>
        internal string GeneratedScript
        {
            get
            {
                return this.generatedScript;
            }
            set
            {
                this.generatedScript = value;
            }
        }

        /// <summary>
        /// Cat through Badge are stored without checks. CheckScriptLinkExistace sends each of them
        /// as a query parameter, so they must be filled before it is called.
        /// </summary>
        internal int Cat
        {
            get
            {
                return this.cat;
            }
            set
            {
                this.cat = value;
            }
        }

        internal int PnlNo
        {
            get
            {
                return this.pnlNo;
            }
            set
            {
                this.pnlNo = value;
            }
        }

        internal int DeviceNo
        {
            get
            {
                return this.deviceNo;
            }
            set
            {
                this.deviceNo = value;
            }
        }

        internal int Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public int EventClassID
        {
            get
            {
                return this.eventClassID;
            }
            set
            {
                this.eventClassID = value;
            }
        }

        internal int WorkstationID
        {
            get
            {
                return this.workstationID;
            }
            set
            {
                this.workstationID = value;
            }
        }

        internal int Facility
        {
            get
            {
                return this.facility;
            }
            set
            {
                this.facility = value;
            }
        }

        internal long Badge
        {
            get
            {
                return this.badge;
            }
            set
            {
                this.badge = value;
            }
        }

        #endregion PROPERTIES

        #region EVENT HANDLERS

        private void cmbScriptType_SelectionChanged(object sender, EventArgs e)
        {
            // The status, panel and device choices made under the previous script type are dropped
            // first, so no stale selection survives a change of type.
            this.cmbScriptTypeStatus.Clear();
            this.cmbPanel.SelectedIndex = -1;

            this.cmbDevice.SelectedIndex = -1;
            this.cmbDevice.DataSource = null;

            if (this.cmbScriptType.SelectedItem != null)
            {
                // The category number comes from the selected item's DataValue. It drives the
                // status filter, PanelType and, through the cast below, DeviceTypes.
                Int32 categoryId = Convert.ToInt32(this.cmbScriptType.SelectedItem.DataValue);
                // This stays null when categoryId is zero or less, so the status combo keeps the
                // empty state set by the Clear above.
                DataView modifiedView = null;

                if ((categoryId > 0))
                {
                    // For category 12 the filter reads "EventClassCategoryID = 12". Categories 10
                    // and 46 get an exclusion list appended.
                    String filter = (String.Empty + ("EventClassCategoryID = " + categoryId));

                    //Excluded Basic input event category because it is supposed to be tied to points only.
                    if ((categoryId == 10))
                    {
                        filter = (filter + "and EventClassID NOT IN (171,172,173,174,176,177,178,179,180,192)");
                    }

                    //The relay related sender categories are excluded
                    if ((categoryId == 46))
                    {
                        filter = (filter + "and EventClassID NOT IN (417,418,419,420,421,422,423,424)");
                    }

                    // The status rows come from GetEventStatus. Only the RowFilter is replaced
                    // here, and it then limits the view bound to cmbScriptTypeStatus below.
                    modifiedView = this.GetEventStatus();
                    modifiedView.RowFilter = filter;

                    //by default all EventClass are Panel Panels i.e. Events
                    this.PanelType = PanelTypes.AllPanels;
                    // PanelType was just set to AllPanels; categories 10 and 6 override it to
                    // TallatraPanels and 46 to LocksPanels, and each assignment may raise
                    // PanelTypeChanged.
                    if ((categoryId == 10)
                                || (categoryId == 6))
                    {
                        //In case of link and reader the panel is Reader
                        this.PanelType = PanelTypes.TallatraPanels;
                    }

                    //for Relay Activities set panel type to link alarm panel type
                    if ((categoryId == 46))
                    {
                        this.PanelType = PanelTypes.LocksPanels;
                    }
                }

                //for telratix add category and set panel type 99
                if (((categoryId >= 30)
                            && (categoryId <= 33)))
                {
                    // This check sits outside the categoryId > 0 block, so for categories 30 to 33
                    // it overrides whatever panel type was chosen above.
                    this.PanelType = PanelTypes.TelratixPanels;
                }

                if ((modifiedView != null))
                {
                    this.cmbScriptTypeStatus.DataSource = modifiedView;
                    this.cmbScriptTypeStatus.DisplayMember = "LangEventDescription";
                    this.cmbScriptTypeStatus.ValueMember = "Status";
                    // SelectedIndex -1 leaves no status picked, so the user must choose one before
                    // wpEvents_ClosingFormNext lets the wizard move on.
                    this.cmbScriptTypeStatus.SelectedIndex = -1;
                }

                // The category number is cast directly to DeviceType, so each category maps to the
                // enum member with the same value. The switch below relies on that mapping.
                this.DeviceTypes = ((DeviceType)(categoryId));

                // Category 30 is the only one that hides the device picker here.
                // wpEvents_CloseFromNext sets its visibility again later.
                if ((categoryId == 30))
                {
                    this.pnlDevice.Visible = false;
                }
                else
                {
                    this.pnlDevice.Visible = true;
                }

                // For the listed device types the system-wide checkbox keeps whatever state the
                // user gave it. Every other type forces it unchecked.
                switch (this.DeviceTypes)
                {
                    case DeviceType.TelratixRelay:
                    case DeviceType.APBAreaEvents:
                    case DeviceType.LockDownSpecificDoors:
                    case DeviceType.AreaLockEvents:
                    case DeviceType.LockDownAllArea:
                    case DeviceType.LockDownSpecificDoorGroup:
                    case DeviceType.LockDownSpecificFloors:
                        break;
                    default:
                        this.chkSystemWideScript.Checked = false;
                        break;
                }
            }
        }

        private void cmbScriptTypeStatus_SelectionChanged(object sender, EventArgs e)
        {
            if ((this.cmbScriptType.SelectedItem != null))
            {
                // The category is read again, so the status handler works from the current script
                // type and not from a cached value.
                Int32 categoryId = Convert.ToInt32(this.cmbScriptType.SelectedItem.DataValue);
                // Only category 4 changes the panel type by status: codes 1, 260 and 261 pick
                // AllPanels, and every other code picks TallatraPanels.
                if ((categoryId == 4))
                {
                    Int32 eventCode = 0;
                    if ((this.cmbScriptTypeStatus.Value != null))
                    {
                        // If the value does not parse, eventCode stays 0 and falls to the default
                        // branch, giving TallatraPanels.
                        Int32.TryParse(this.cmbScriptTypeStatus.Value.ToString(), out eventCode);
                    }

                    switch (eventCode)
                    {
                        case 1:
                        case 260:
                        case 261:
                            {
                                this.PanelType = PanelTypes.AllPanels;
                            }

                            break;
                        default:
                            {
                                this.PanelType = PanelTypes.TallatraPanels;
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Opening the status combo for editing is blocked until a script type is picked, because
        /// the status list is built from that choice.
        /// </summary>
        private void cmbScriptTypeStatus_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((this.cmbScriptType.SelectedItem == null))
            {
                e.Cancel = true;
            }
        }

        private void cmbPanel_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The device list is cleared first, so a panel change never leaves devices from
                // the previous panel on show.
                this.cmbDevice.Clear();
                if ((this.cmbPanel.SelectedItem != null))
                {
                    Int32 panelId = 0;
                    // If DataValue is not an integer, panelId stays 0 and the filters below become
                    // "PnlRef = 0".
                    Int32.TryParse(this.cmbPanel.SelectedItem.DataValue.ToString(), out panelId);

                    // This empty view has no table. It is bound when no device code below matches
                    // and the panel type is not Telratix.
                    DataView modifiedView = new DataView();
                    
                    // DeviceCode is read from the DeviceCode column of the selected status row,
                    // located by its ordinal in the table behind the status view. Any exception
                    // thrown while building the list, such as one raised when no status is
                    // selected, ends the handler with the device combo cleared.
                    this.DeviceCode = (EventCats)Convert.ToInt32(((DataRowView)this.cmbScriptTypeStatus.SelectedItem.ListObject).Row.ItemArray[((DataView)(this.cmbScriptTypeStatus.DataSource)).Table.Columns["DeviceCode"].Ordinal]);
                   
                    #region TELRATIX Changes
                    if ((this.DeviceCode == EventCats.CatRdr)
                                || (this.DeviceCode == EventCats.AlarmPanel)
                                || (this.DeviceCode == EventCats.Restoral)
                                )
                    {
                        // DefaultView is the table's one shared view, so this RowFilter also
                        // changes what any other binding to that view shows. Panel 7, for example,
                        // gives "PnlRef = 7".
                        modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_Reader_GetALL1"].DefaultView;
                        modifiedView.RowFilter = "PnlRef = " + panelId;
                    }
                    else if ((this.DeviceCode == EventCats.CatInp))
                    {
                        modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_Input_GetALL1"].DefaultView;
                        modifiedView.RowFilter = "PnlRef = " + panelId;
                    }
                    else if ((this.DeviceCode == EventCats.CatLnk))
                    {
                        modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_Link_GetALL1"].DefaultView;
                        modifiedView.RowFilter = "PnlRef = " + panelId;
                    }
                    else if ((this.DeviceCode == EventCats.CatRel))
                    {
                        modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_Relay_GetALL1"].DefaultView;
                        modifiedView.RowFilter = "PnlRef = " + panelId;
                    }
                    else if ((this.DeviceCode == EventCats.CatAlp))
                    {
                        modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_ActivityLink_GetALL1"].DefaultView;
                        modifiedView.RowFilter = "PnlRef = " + panelId;
                    }
                    else if ((this.DeviceCode == EventCats.CategoryCounters))
                    {
                        modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_CategoryCounters_GetALL1"].DefaultView;
                        modifiedView.RowFilter = "PnlRef = " + panelId;
                    }
                 
                    #endregion
                    
                    else if ((this.PanelType == PanelTypes.TelratixPanels))
                    {
                        // For Telratix panels a code outside the three below leaves the data
                        // source null. These tables are filtered on AlarmPanelID, not PnlRef.
                        modifiedView = null;

                        //this devvice is Telratix panel area
                        if ((this.DeviceCode == EventCats.CatTELRATIXArea))
                        {
                            modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_TelratixPanelArea_GetALL1"].DefaultView;
                            modifiedView.RowFilter = "AlarmPanelID = " + panelId;
                        }
                            //this devvice is Telratix panel Relays
                        else if ((this.DeviceCode == EventCats.CatTELRATIXRelay))
                        {
                            modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_TelratixPanelRelays_GetALL1"].DefaultView;
                            modifiedView.RowFilter = "AlarmPanelID = " + panelId;
                        }
                            //this devvice is Telratix panel zone
                        else if ((this.DeviceCode == EventCats.CatTELRATIXZone))
                        {
                            modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_TelratixPanelZones_GetALL1"].DefaultView;
                            modifiedView.RowFilter = "AlarmPanelID = " + panelId;
                        }
                    }
                    
                    // now databind
                    this.cmbDevice.DataSource = modifiedView;
                    this.cmbDevice.DisplayMember = "DisplayMember";
                    this.cmbDevice.ValueMember = "ValueMember";
                    // The device combo becomes usable only when the bound view gives at least one
                    // item. wpDevice_ClosingFormNext reads Enabled when it decides whether a
                    // device is required.
                    this.cmbDevice.Enabled = (this.cmbDevice.Items.Count > 0);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the device combo for the two area-based codes without any panel filter.
        /// wpEvents_CloseFromNext and wpEvents_ClosingFormNext call it after hiding the panel
        /// picker.
        /// </summary>
        private void LoadDevice(EventCats deviceCode)
        {
            this.cmbDevice.Clear();
            // Any other code leaves this empty, tableless view bound, and the combo ends up
            // disabled.
            DataView modifiedView = new DataView();

            if (deviceCode == EventCats.CatApbArea)
            {
                modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_APBAreas_GetALL1"].DefaultView;
            }
            else if (deviceCode == EventCats.CatAreaLockdown)
            {
                modifiedView = this.bc.StaticData.Data.Tables["ScriptWizard_LockDownAreas_GetALL1"].DefaultView;
            }

            // now databind
            this.cmbDevice.DataSource = modifiedView;
            this.cmbDevice.DisplayMember = "DisplayMember";
            this.cmbDevice.ValueMember = "ValueMember";
            this.cmbDevice.Enabled = (this.cmbDevice.Items.Count > 0);
        }

        /// <summary>
        /// The device combo cannot be edited until a panel is picked, because its contents are
        /// filtered by that panel.
        /// </summary>
        private void cmbDevice_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((this.cmbPanel.SelectedItem == null))
            {
                e.Cancel = true;
            }
        }

        private void chkSendMessage_CheckedChanged(object sender, EventArgs e)
        {
            // The template combo and the operator grid's editing both follow the checkbox, so
            // operator rows can be marked only while sending a message is on.
            this.cmbMessageTemplate.Enabled = this.chkSendMessage.Checked;

            this.grdOperatorList.SuspendLayout();
            // Layout and painting are held while AllowUpdate changes, so the grid redraws once.
            this.grdOperatorList.BeginUpdate();
            if (this.chkSendMessage.Checked)
            {
                this.grdOperatorList.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            }
            else
            {
                this.grdOperatorList.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            }
            this.grdOperatorList.ResumeLayout();
            this.grdOperatorList.EndUpdate();
        }

        private void chkPrintInlistReport_CheckedChanged(object sender, EventArgs e)
        {
            // The warning label and the privilege combo show or work only while the in-list report
            // is requested.
            this.lblInListReportWarning.Visible = this.chkPrintInlistReport.Checked;
            this.cmbOperatorPrivilege.Enabled = this.chkPrintInlistReport.Checked;
        }

        private void chkBadgeTrackStatus_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbBadgeTrackStatus.Enabled = this.chkBadgeTrackStatus.Checked;
        }

        private void chkBadgeEnableStatus_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbBadgeEnableStatus.Enabled = this.chkBadgeEnableStatus.Checked;
        }

        private void chkBadgeAPBSetting_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbBadgeAPBSetting.Enabled = this.chkBadgeAPBSetting.Checked;
        }

        private void chkBadgeInfo_CheckedChanged(object sender, EventArgs e)
        {
            // The whole badge panel is enabled or disabled at once. wpBadge_ClosingFormNext checks
            // the badge number only while chkBadgeInfo is checked.
            this.pnlBadge.Enabled = this.chkBadgeInfo.Checked;
        }

        private void wpScriptInfo_ShowFromNext(object sender, EventArgs e)
        {
            string retVal = string.Empty;
            // Each time the page is entered going forward, both name boxes are overwritten with
            // "Generated - " and the current local time, formatted by the current culture.
            retVal = string.Format("{0}{1}", "Generated - ", DateTime.Now);

            this.txtScriptLinkName.Text = retVal;
            this.txtScriptName.Text = retVal;
        }

        #region wpEvents methods

        /// <summary>
        /// Use this method to code actions that need to be done when the form moves in Next Direction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpEvents_CloseFromNext(object sender, PageEventArgs e)
        {
            // DeviceCode is refreshed from the chosen status row here, because later page routing
            // in wpServerList_CloseFromBack, wpServerList_CloseFromNext and wpAlarm_CloseFromBack
            // reads it.
            this.DeviceCode = (EventCats)Convert.ToInt32(((DataRowView)this.cmbScriptTypeStatus.SelectedItem.ListObject).Row.ItemArray[((DataView)this.cmbScriptTypeStatus.DataSource).Table.Columns["DeviceCode"].Ordinal]);

            // A system-wide script jumps straight to the server list page. The panel and device
            // visibility below is still set either way.
            if (this.chkSystemWideScript.Checked)
            {
                e.Page = this.wpServerList;
            }

            // The device choice shows again, as the script type set it, and the panel choice too, in
            // case an earlier status hid them. Area-based codes hide the panel choice and fill the
            // device combo directly; event class, audit and 4820 codes hide the device choice instead.
            this.pnlDevice.Visible = (this.DeviceTypes != DeviceType.TelratixPanel);
            this.pnlPanel.Visible = true;
            if ((this.DeviceCode == EventCats.CatAreaLockdown)
                || (this.DeviceCode == EventCats.CatApbArea))
            {
                this.pnlPanel.Visible = false;
                this.LoadDevice(this.DeviceCode);
            }
            else if ((this.DeviceCode == EventCats.EventClass)
                    || (this.DeviceCode == EventCats.Audit)
                    || (this.DeviceCode == EventCats.Telratix4820))
            {
                this.pnlDevice.Visible = false;
            }
            else
            {
                this.pnlPanel.Visible = true;
            }
        }

        /// <summary>
        /// Use this method to code CHEKCING if the form is moving from current PAGE to NEXT.
        /// If Canceled is set to TRUE, the form does NOT MOVE to NEXT.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpDevice_ClosingFormNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // No panel picked: the move is allowed only when the device picker shows and a device
            // is chosen, as with the area codes whose devices LoadDevice lists. If the device
            // picker is hidden, the move is cancelled. Panel picked: the move is cancelled only
            // when the device panel and combo are both enabled and no device is chosen.
            if (this.cmbPanel.SelectedItem == null)
            {
                if (this.pnlDevice.Visible)
                {
                    if (this.cmbDevice.SelectedItem == null)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // This branch tests Enabled, not Visible, so a disabled device combo with no items
                // lets the wizard go on with a panel alone.
                if (((this.pnlDevice.Enabled && this.cmbDevice.Enabled)
                            && (this.cmbDevice.SelectedItem == null)))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Use this method to code CHEKCING if the form is moving from current PAGE to NEXT.
        /// If Canceled is set to TRUE, the form does NOT MOVE to NEXT.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpEvents_ClosingFormNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both a script type and a status must be picked. Otherwise the move is cancelled
            // before DeviceCode is read from the status row.
            if (((this.cmbScriptType.SelectedItem == null) || (this.cmbScriptTypeStatus.SelectedItem == null)))
            {
                e.Cancel = true;
            }
            else
            {
                // Same steps as wpEvents_CloseFromNext: DeviceCode is refreshed and the panel and
                // device pickers are shown or hidden by the same rules.
                this.DeviceCode = (EventCats)Convert.ToInt32(((DataRowView)this.cmbScriptTypeStatus.SelectedItem.ListObject).Row.ItemArray[((DataView)this.cmbScriptTypeStatus.DataSource).Table.Columns["DeviceCode"].Ordinal]);
                this.pnlDevice.Visible = (this.DeviceTypes != DeviceType.TelratixPanel);
                this.pnlPanel.Visible = true;
                if ((this.DeviceCode == EventCats.CatAreaLockdown)
                    || (this.DeviceCode == EventCats.CatApbArea))
                {
                    this.pnlPanel.Visible = false;
                    this.LoadDevice(this.DeviceCode);
                }
                else if ((this.DeviceCode == EventCats.EventClass)
                    || (this.DeviceCode == EventCats.Audit)
                    || (this.DeviceCode == EventCats.Telratix4820))
                {
                    this.pnlDevice.Visible = false;
                }
                else
                {
                    this.pnlPanel.Visible = true;
                }
            }
        }

        #endregion wpEvents methods

        #region wpServerList methods

        /// <summary>
        /// Use this method to code actions that need to be done when the form moves in Back Direction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpServerList_CloseFromBack(object sender, PageEventArgs e)
        {
            // DeviceCode is read again from the status row, so Back routing follows the status
            // currently selected.
            this.DeviceCode = (EventCats)Convert.ToInt32(((DataRowView)this.cmbScriptTypeStatus.SelectedItem.ListObject).Row.ItemArray[((DataView)this.cmbScriptTypeStatus.DataSource).Table.Columns["DeviceCode"].Ordinal]);
            // Going back from the server list skips straight to the events page for system-wide
            // scripts and for the MaglockReleay code, passing over the device page.
            if (this.chkSystemWideScript.Checked
                    || (this.DeviceCode == EventCats.MaglockReleay)
                    )
            {
                e.Page = this.wpEvents;
            }
        }

        /// <summary>
        /// Use this method to code CHEKCING if the form is moving from current PAGE to NEXT.
        /// If Canceled is set to TRUE, the form does NOT MOVE to NEXT.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpBadge_ClosingFormNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Operator precedence makes this (Checked) && ((!Checked) == (index > -1)). With the
            // box checked, !Checked is false, so the test is true only when nothing is selected.
            // For example, checked with SelectedIndex -1 gives false == false, which cancels. The
            // same pattern repeats below, and the first failing check cancels the move.
            if (((this.chkBadgeTrackStatus.Checked
                            && !this.chkBadgeTrackStatus.Checked == (this.cmbBadgeTrackStatus.SelectedIndex > -1))))
            {
                e.Cancel = true;
            }
            else
            {
                if (((this.chkBadgeEnableStatus.Checked
                                && !this.chkBadgeEnableStatus.Checked == (this.cmbBadgeEnableStatus.SelectedIndex > -1))))
                {
                    e.Cancel = true;
                }
                else
                {
                    if (((this.chkBadgeAPBSetting.Checked
                                    && !this.chkBadgeAPBSetting.Checked == (this.cmbBadgeAPBSetting.SelectedIndex > -1))))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        // With badge info checked, an empty badge number cancels the move. Any
                        // non-empty text passes this check.
                        if (((this.chkBadgeInfo.Checked
                                        && !this.chkBadgeInfo.Checked == (this.txtBadgeNumber.Text != ""))))
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Use this method to code actions that need to be done when the form moves in Next Direction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpServerList_CloseFromNext(object sender, PageEventArgs e)
        {
            // Reader and restoral codes go next to the badge page. Every other code goes straight
            // to the alarm page.
            if (((this.DeviceCode == EventCats.CatRdr)
                            || (this.DeviceCode == EventCats.Restoral)
                            ))
            {
                e.Page = this.wpBadge;
            }
            else
            {
                e.Page = this.wpAlarm;
            }
        }

        /// <summary>
        /// Use this method to code CHEKCING if the form is moving from current PAGE to NEXT.
        /// If Canceled is set to TRUE, the form does NOT MOVE to NEXT.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpServerList_ClosingFormNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The wizard leaves the server list only once a server is selected.
            if (this.cmbScriptServerList.SelectedItem != null)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion wpServerList methods

        #region wpAlarm methods

        /// <summary>
        /// Use this method to code actions that need to be done when the form moves in Back Direction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpAlarm_CloseFromBack(object sender, PageEventArgs e)
        {
            // Mirrors wpServerList_CloseFromNext, so Back from the alarm page returns to the page
            // that Next came from.
            if ((this.DeviceCode == EventCats.CatRdr)
                        || (this.DeviceCode == EventCats.Restoral)
                        )
            {
                e.Page = this.wpBadge;
            }
            else
            {
                e.Page = this.wpServerList;
            }
        }

        #endregion

        #region wpScriptPrivilege methods

        private void wpScriptPrivilege_CloseFromNext(object sender, PageEventArgs e)
        {
        }

        /// <summary>
        /// Use this method to code CHEKCING if the form is moving from current PAGE to NEXT.
        /// If Canceled is set to TRUE, the form does NOT MOVE to NEXT.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpScriptPrivilege_ClosingFormNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A checked lockdown area needs both an area and an action. A checked threat level
            // needs a level. The precedence works as in wpBadge_ClosingFormNext.
            if (chkLockdownArea.Checked && !chkLockdownArea.Checked == (cmbLockdownArea.SelectedIndex > -1))
            {
                e.Cancel = true;
            }
            else if (chkLockdownArea.Checked && !chkLockdownArea.Checked == (cmbLockdownAction.SelectedIndex > -1))
            {
                e.Cancel = true;
            }
            else if (chkThreatLevel.Checked && !chkThreatLevel.Checked == (cmbThreatLevel.SelectedIndex > -1))
            {
                e.Cancel = true;
            }

            // The script text is rebuilt on every attempt to leave, including one cancelled just
            // above.
            this.GeneratedScript = this.GenerateScriptText();
        }


        /// <summary>
        /// Use this method to code CHEKCING if the form is moving from current PAGE to NEXT.
        /// If Canceled is set to TRUE, the form does NOT MOVE to NEXT.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wpScriptInfo_ClosingFormNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The move goes forward only when a save succeeds. With no changes made, CancelChanges
            // runs, saved stays false and the move is cancelled too.
            bool saved = false;

            if (String.IsNullOrEmpty(this.GeneratedScript))
            {
                MessageBox.Show(LanguageLoader.GetText("ScriptWizard_ScriptEmpty"), "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }

            if (this.ChangesMade)
            {
                // SaveChanges is tried only when FillBizLayerDS reports success. If it fails,
                // saved stays false and the user stays on the page.
                if (this.FillBizLayerDS())
                {
                    saved = this.SaveChanges();
                }
            }
            else
            {
                this.CancelChanges();
            }

            if (saved)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("ScriptWizard_ScriptSaved"),LanguageLoader.GetText("String_ScriptWizard"));
            }
            else
            {
                e.Cancel = true;
            }
        }
      
        /// <summary>
        /// Only the ChangesMade flag is reset. No data in bc is rolled back here.
        /// </summary>
        private void CancelChanges()
        {

            this.ChangesMade = false;
        }
        #endregion PAGE events
        #endregion

        #region METHODS

        /// <summary>
        /// Both caption properties return the same localized text.
        /// </summary>
        public string GetEditorCaption
        {
            get
            {
                return LanguageLoader.GetText("String_ScriptWizard");
            }
        }
        public string GetSingleItemEditorCaption
        {
            get
            {
                return LanguageLoader.GetText("String_ScriptWizard");
            }
        }

        /// <summary>
        /// bc is replaced with the screen data returned for screenName, and a null result is
        /// reported as false.
        /// </summary>
        public bool LoadScreenData()
        {
            bc = ClientData.GetData(screenName, GetParameters());
            return bc != null;
        }

        private QueryParamList GetParameters()
        {
            QueryParamList paramList = new QueryParamList();
            // The single parameter sends Guid.Empty as caObjectID.
            paramList.AddParam("caObjectID", System.Data.DbType.Guid, Guid.Empty);
            return paramList;
        }

        /// <summary>
        /// This method makes a call to method to create a new object to 
        /// be added into the script table.
        /// </summary>
        public Guid CreateNewDevice()
        {
            Guid retVal;
            retVal = Guid.Empty;
            string errMessage = string.Empty;
            // bc is replaced with the new script's data. The call reports failure through
            // errMessage, not the return value, and a non-empty message returns Guid.Empty without
            // touching any row.
            bc = ClientData.AddNewScriptForScriptWizard(ref errMessage);

            if (string.IsNullOrEmpty(errMessage))
            {
                string mainTableName = bc.WriteData.MainTable;
                string childTableName = bc.WriteData.ChildTable;
                // The new Guid becomes the main row's caObjectID and is returned to the caller.
                retVal = Guid.NewGuid();
                bc.WriteData.Data.Tables[mainTableName].Rows[0]["caObjectID"] = retVal;
                bc.WriteData.Data.Tables[mainTableName].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                bc.WriteData.Data.Tables[mainTableName].Rows[0]["generateEvent"] = true;
                bc.WriteData.Data.Tables[mainTableName].Rows[0]["executeEventPriority"] = 50;
                // scriptId is read from the ScriptID the main row already holds.
                // CheckScriptLinkExistace sends it later, so this method runs first.
                scriptId = Convert.ToInt32(bc.WriteData.Data.Tables[mainTableName].Rows[0]["ScriptID"]);
                bc.WriteData.Data.Tables[mainTableName].Rows[0]["scriptLanguage"] = "cs";
                bc.WriteData.Data.Tables[mainTableName].Rows[0]["ProcName"] = "ScriptWizardEntryProc";
                // Only the first row of the child table is set: a fresh caObjectID of its own,
                // zeroed badge, panel, device and event class values, and the link turned on.
                bc.WriteData.Data.Tables[childTableName].Rows[0]["caObjectID"] = Guid.NewGuid();
                bc.WriteData.Data.Tables[childTableName].Rows[0]["badge"] = 0;
                bc.WriteData.Data.Tables[childTableName].Rows[0]["pnlNo"] = 0;
                bc.WriteData.Data.Tables[childTableName].Rows[0]["DeviceNo"] = 0;
                bc.WriteData.Data.Tables[childTableName].Rows[0]["EventClassID"] = 0;
                bc.WriteData.Data.Tables[childTableName].Rows[0]["scriptLinkEnabled"] = true;
            }
            else
            {
                retVal = Guid.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// This method checks if there exists already a Script for
        /// given Event Category, EventID, Panel and its device.
        /// </summary>
        /// <param name="pErrString"></param>
        /// <returns>The result set of matching script links</returns>
        public DataSet CheckScriptLinkExistace(ref string pErrString)
        {
            // Each property goes in as a named parameter of the ScriptLink query. Badge and
            // scriptID are sent as Int64 and the rest as Int32.
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("cat", DbType.Int32, this.Cat);
            paramList.AddParam("status", DbType.Int32, this.Status);
            paramList.AddParam("EventClassID", DbType.Int32, this.EventClassID);
            paramList.AddParam("pnlNo", DbType.Int32, this.PnlNo);
            paramList.AddParam("DeviceNo", DbType.Int32, this.DeviceNo);
            paramList.AddParam("workstationID", DbType.Int32, this.WorkstationID);
            paramList.AddParam("facility", DbType.Int32, this.Facility);
            paramList.AddParam("badge", DbType.Int64, this.Badge);
            paramList.AddParam("scriptID", DbType.Int64, scriptId);
            return ClientData.GetResultSet("ScriptLink", paramList, ref pErrString);
        }
        #endregion METHODS

        #region FILTERING
        internal static string GetRelayCommandScriptString(DataSet ds)
        {
            // GetChanges returns only added, changed or deleted rows of the second table, or null
            // when there are none, which yields an empty string.
            DataTable dt = ds.Tables[1].GetChanges();
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            if (dt != null && dt.Rows.Count > 0)
            {
                Int32 actionCode;
                int panelId, relayNumber;
                RelayAction action;
                foreach (DataRow row in dt.Rows)
                {
                    actionCode = -99;
                    // TryParse writes 0 when parsing fails, so the -99 above never survives. Only
                    // a positive action adds a line.
                    Int32.TryParse(row["Action"].ToString(), out actionCode);
                    if (actionCode > 0)
                    {
                        panelId = 0;
                        relayNumber = 0;
                        Int32.TryParse(row["pnlRef"].ToString(), out panelId);
                        Int32.TryParse(row["RelNo"].ToString(), out relayNumber);
                        action = (RelayAction)actionCode;
                        // Each line starts with a newline, eight spaces and a tab. Panel 3, relay
                        // 5 and a positive action code give "performRelayCommand(3, 5,
                        // RelayAction.<name>);", where the enum prints its member name, or the
                        // number when no member has that value.
                        result.AppendFormat(Environment.NewLine +
                            "        \tperformRelayCommand({0}, {1}, RelayAction.{2});  //Fire relay command on {0}-{1}", panelId, relayNumber, action);
                    }
                }
            }
            return result.ToString();
        }

        internal static string GetLinkActionScriptString(DataSet ds)
        {
            // Same approach as GetRelayCommandScriptString, but on the changed rows of the Link
            // table, with ProgNo as the second argument.
            DataTable dt = ds.Tables["Link"].GetChanges();
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            if (dt != null && dt.Rows.Count > 0)
            {
                Int32 actionCode;
                int panelId, readerNumber;
                LinkAction action;
                foreach (DataRow row in dt.Rows)
                {
                    actionCode = -99;
                    Int32.TryParse(row["Action"].ToString(), out actionCode);
                    if (actionCode > 0)
                    {
                        panelId = 0;
                        readerNumber = 0;
                        Int32.TryParse(row["PnlRef"].ToString(), out panelId);
                        Int32.TryParse(row["ProgNo"].ToString(), out readerNumber);
                        action = (LinkAction)actionCode;
                        result.AppendFormat(Environment.NewLine +
                            "        \tperformLinkCommand({0}, {1}, LinkAction.{2});  //Fire Link Action on {0}-{1}", panelId, readerNumber, action);
                    }
                }
            }
            return result.ToString();
        }

        internal static string GetDoorActionScriptString(DataSet ds)
        {
            // Works from the changed rows of the Reader table. Each row can carry a door action
            // and a reader action.
            DataTable dt = ds.Tables["Reader"].GetChanges();
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            if (dt != null && dt.Rows.Count > 0)
            {
                Int32 actionCodeDoor, actionCodeReader;
                int panelId, readerNumber;
                DoorAction actionDoor;
                DoorEnableAction actionReader;
                foreach (DataRow row in dt.Rows)
                {
                    actionCodeDoor = 0;
                    actionCodeReader = 0;
                    Int32.TryParse(row["DoorAction"].ToString(), out actionCodeDoor);
                    Int32.TryParse(row["ReaderAction"].ToString(), out actionCodeReader);
                    // only write up if Action <> 0
                    if (actionCodeDoor > 0 || actionCodeReader > 0)
                    {
                        panelId = 0;
                        readerNumber = 0;
                        Int32.TryParse(row["PnlRef"].ToString(), out panelId);
                        Int32.TryParse(row["RdrNo"].ToString(), out readerNumber);
                        actionDoor = (DoorAction)actionCodeDoor;
                        actionReader = (DoorEnableAction)actionCodeReader;
                        result.AppendFormat(Environment.NewLine +
                            "        \tperformDoorCommand({0}, {1}, DoorAction.{2}, DoorEnableAction.{3} );  //Fire door command on {0}-{1}", panelId, readerNumber, actionDoor, actionReader);
                    }
                }
            }
            return result.ToString();
        }

        internal static string GetSendMessageScriptString(DataSet ds, int messageID)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            // Only changed operator rows of the first table are considered. Each one whose
            // ShouldSend parses as true adds one sendMessageToOperator line carrying messageID.
            DataTable dt = ds.Tables[0].GetChanges();
            if (dt != null && dt.Rows.Count > 0)
            {
                bool shouldSend;
                Guid operatorID;
                foreach (DataRow row in dt.Rows)
                {
                    shouldSend = false;
                    bool.TryParse(row["ShouldSend"].ToString(), out shouldSend);
                    if (shouldSend)
                    {
                        // OperatorID is unboxed straight to Guid and written into a System.Guid
                        // constructor in the script text.
                        operatorID = (Guid)row["OperatorID"];
                        result.AppendFormat(Environment.NewLine +
                            "        \tsendMessageToOperator(new System.Guid(\"{0}\"), {1} );  //Send Message {1} to operator {0}", operatorID, messageID);
                    }
                }
            }
            return result.ToString();
        }

        internal static string GetInListReportScriptString(Guid roleId)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            // Always returns exactly one printInListReport line for the given role, with no check
            // on the Guid.
            result.AppendFormat(Environment.NewLine +
                "        \tprintInListReport( new System.Guid(\"{0}\") );  //Print In-List report under Operator Privledge {0}", roleId);
            return result.ToString();
        }

        /// <summary>
        /// This function creates script for alarm arm/disarm area
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        internal static string GetAlarmArmScriptString(DataSet ds)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            // Changed rows of the TelratixPanelArea table: action 1 writes an alarmArmArea call
            // and action 2 an alarmDisarmArea call. Any other value adds nothing.
            DataTable dt = ds.Tables["TelratixPanelArea"].GetChanges();
            if (dt != null && dt.Rows.Count > 0)
            {
                Int32 actionCode;
                foreach (DataRow row in dt.Rows)
                {
                    actionCode = 0;
                    // A value that does not parse becomes 0 and so adds no line.
                    Int32.TryParse(row["Action"].ToString(),
                        out actionCode);

                    // ON
                    if (actionCode == 1)
                    {
                        result.AppendFormat(Environment.NewLine +
                            "        \talarmArmArea({0}, {1}, 0);  //Arm Area {0}-{1}",
                            row["AlarmPanelID"].ToString(),
                            row["AreaNumber"].ToString());
                    }
                    // OFF
                    else if (actionCode == 2)
                    {
                        result.AppendFormat(Environment.NewLine +
                            "        \talarmDisarmArea({0}, {1}, 0);  //Arm Area {0}-{1}",
                            row["AlarmPanelID"].ToString(),
                            row["AreaNumber"].ToString());
                    }
                }
            }
            return result.ToString();
        }

        #endregion FILTERING

        private void txtBadgeNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling for the badge number box is passed to HandleBadgeKeys unchanged.
            this.HandleBadgeKeys(e);
        }
    }
}
