// The layout of the personnel screen. Its designer file is not among the parts: the controls that the
// code declares and reads are created here, each under its field's name, placed in plain rows on the
// tabs that the code names, with the handlers that the code holds.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using VelriRex.Plugin.ControlLibrary;

namespace VelriRex.Personnel
{
    public partial class PersonnelView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucAccessGroupTree1 = new UCAccessGroupTree();
            this.lblLastName = new UltraLabel();
            this.txtLastName = new UltraTextEditor();
            this.lblMiddleName = new UltraLabel();
            this.txtMiddleName = new UltraTextEditor();
            this.lblFirstName = new UltraLabel();
            this.txtFirstName = new UltraTextEditor();
            this.txtBadgeNumber = new UltraTextEditor();
            this.lblBadgeNumber = new UltraLabel();
            this.txtEmbossedID = new UltraTextEditor();
            this.lblEmbossedID = new UltraLabel();
            this.lblFacility = new UltraLabel();
            this.seFacility = new UltraNumericEditor();
            this.chkVehicleTag = new UltraCheckEditor();
            this.chkInitialDownload = new UltraCheckEditor();
            this.chkStayonPanel = new UltraCheckEditor();
            this.chkEscorted = new UltraCheckEditor();
            this.chkTracked = new UltraCheckEditor();
            this.chkEnabled = new UltraCheckEditor();
            this.seAccessTime = new UltraNumericEditor();
            this.lblAccessTime = new UltraLabel();
            this.txtPINCode = new UltraTextEditor();
            this.lblPINCode = new UltraLabel();
            this.seReIssue = new UltraNumericEditor();
            this.lblReIssue = new UltraLabel();
            this.seBadgeUseLimit = new UltraNumericEditor();
            this.lblBadgeUseLimit = new UltraLabel();
            this.lblExpirationDate = new UltraLabel();
            this.deExpirationDate = new UltraDateTimeEditor();
            this.lblActivationDate = new UltraLabel();
            this.deActivationDate = new UltraDateTimeEditor();
            this.lblHolidayCalendar = new UltraLabel();
            this.cboHolidayCalendar = new PagingComboEditor();
            this.tpAccessGroups = new UltraTabPageControl();
            this.tcAccessGroups = new UltraTabControl();
            this.tpAccessGroupsDet = new UltraTabPageControl();
            this.tpDedicatedAccess = new UltraTabPageControl();
            this.tpControl = new UltraTabPageControl();
            this.tpPersonal = new UltraTabPageControl();
            this.tpElevetor = new UltraTabPageControl();
            this.grdAccessGroups = new UltraGrid();
            this.btnDeleteAG = new UltraButton();
            this.btnNewAG = new UltraButton();
            this.cboAccessGroup = new PagingComboEditor();
            this.gboApbControl = new UltraGroupBox();
            this.rbExemptfromAPB = new RadioButton();
            this.rbAPBIn = new RadioButton();
            this.rbAPBOut = new RadioButton();
            this.rbSetINOUTonNextUse = new RadioButton();
            this.chkDurationUse = new UltraCheckEditor();
            this.panel1 = new Panel();
            this.chkExemptfromAPBAreaChecking = new UltraCheckEditor();
            this.cboInArea = new PagingComboEditor();
            this.lblInArea = new UltraLabel();
            this.gboAlarmShuntControl = new UltraGroupBox();
            this.lblCurrentState = new UltraLabel();
            this.chkShuntByDesignatedReader = new UltraCheckEditor();
            this.cboShuntGroup = new PagingComboEditor();
            this.lblShuntGroup = new UltraLabel();
            this.panel2 = new Panel();
            this.rbShunting = new RadioButton();
            this.rbInactive = new RadioButton();
            this.gboCategoryCounters = new UltraGroupBox();
            this.chkCategory16 = new UltraCheckEditor();
            this.chkCategory15 = new UltraCheckEditor();
            this.chkCategory14 = new UltraCheckEditor();
            this.chkCategory13 = new UltraCheckEditor();
            this.chkCategory12 = new UltraCheckEditor();
            this.chkCategory11 = new UltraCheckEditor();
            this.chkCategory10 = new UltraCheckEditor();
            this.chkCategory9 = new UltraCheckEditor();
            this.chkCategory8 = new UltraCheckEditor();
            this.chkCategory7 = new UltraCheckEditor();
            this.chkCategory6 = new UltraCheckEditor();
            this.chkCategory5 = new UltraCheckEditor();
            this.chkCategory4 = new UltraCheckEditor();
            this.chkCategory3 = new UltraCheckEditor();
            this.chkCategory2 = new UltraCheckEditor();
            this.chkCategory1 = new UltraCheckEditor();
            this.lblLocation = new UltraLabel();
            this.cboLocation = new PagingComboEditor();
            this.lblDepartment = new UltraLabel();
            this.cboDepartment = new PagingComboEditor();
            this.lblHireDate = new UltraLabel();
            this.deHireDate = new UltraDateTimeEditor();
            this.lblCompanyID = new UltraLabel();
            this.cboCompanyID = new PagingComboEditor();
            this.txtSocSecNum = new UltraTextEditor();
            this.lblSocSecNum = new UltraLabel();
            this.txtMiddleNamePersonal = new UltraTextEditor();
            this.lblMiddleNamePersonal = new UltraLabel();
            this.txtRemarks = new UltraTextEditor();
            this.lblRemarks = new UltraLabel();
            this.txtLicensePlate = new UltraTextEditor();
            this.lblLicensePlate = new UltraLabel();
            this.txtVehicleMake = new UltraTextEditor();
            this.lblVehicleMake = new UltraLabel();
            this.txtPhoneExt = new UltraTextEditor();
            this.lblPhoneExt = new UltraLabel();
            this.txtPhone = new UltraTextEditor();
            this.lblPhone = new UltraLabel();
            this.lblGender = new UltraLabel();
            this.cboGender = new StaticPagingComboEditor();
            this.lblSupervisor = new UltraLabel();
            this.cboSupervisor = new PagingComboEditor();
            this.lblDateofBirth = new UltraLabel();
            this.deDateofBirth = new UltraDateTimeEditor();
            this.chkDedicatedAccess = new UltraCheckEditor();
            this.txtAccessGroupName = new UltraTextEditor();
            this.lblAccessGroupName = new UltraLabel();
            this.cboGetTemplate = new PagingComboEditor();
            this.lblGetTemplate = new UltraLabel();
            this.btnLegacyCheck = new UltraButton();
            this.tpCustom = new UltraTabPageControl();
            this.grdCustom = new UltraGrid();
            this.gboFacBadge = new UltraGroupBox();
            this.txtFacBadgeBadge = new UltraTextEditor();
            this.txtFacBadgeFacility = new UltraTextEditor();
            this.lblFacBadge = new UltraLabel();
            this.lblTELRATIXPermissions = new UltraLabel();
            this.cboTELRATIXPermissions = new PagingComboEditor();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.showEventsToolStripMenuItem = new ToolStripMenuItem();
            this.tpBadging = new UltraTabPageControl();
            this.tcBadge = new UltraTabControl();
            this.tsStd = new UltraTabPageControl();
            this.tsPIV = new UltraTabPageControl();
            this.pnlName = new Panel();
            this.txtBadgeCredential = new UltraTextEditor();
            this.lblBadgeCredential = new UltraLabel();
            this.lblSiteNo = new UltraLabel();
            this.txtAgencyCode = new UltraTextEditor();
            this.lblAgencyCode = new UltraLabel();
            this.txtPIVPersonId = new UltraTextEditor();
            this.lblPIVPersonId = new UltraLabel();
            this.sePIVReIssue = new UltraNumericEditor();
            this.lblPIVReIssue = new UltraLabel();
            this.seCredentialSeries = new UltraNumericEditor();
            this.lblCredentialSeries = new UltraLabel();
            this.chkSupervisor = new UltraCheckEditor();
            this.chkFirstIn = new UltraCheckEditor();
            this.pbPhoto = new PictureBox();
            this.ultraTabSharedControlsPage2 = new UltraTabSharedControlsPage();
            this.ultraTabSharedControlsPage3 = new UltraTabSharedControlsPage();
            this.gboFind = new UltraExpandableGroupBox();
            this.panel3 = new Panel();
            this.cboField = new UltraComboEditor();
            this.lblField = new UltraLabel();
            this.lblPartitionFind = new UltraLabel();
            this.rbAll = new RadioButton();
            this.rbFind = new RadioButton();
            this.cboValue = new UltraComboEditor();
            this.cboPartitionFind = new UltraComboEditor();
            this.lblValue = new UltraLabel();
            this.ExpGrpBxPnl = new UltraExpandableGroupBoxPanel();
            this.btnFind = new UltraButton();
            this.btnShowAll = new UltraButton();
            this.cmBatchModify = new ContextMenuStrip(this.components);
            this.mnuBatchModify = new ToolStripMenuItem();
            this.mnuBatchDelete = new ToolStripMenuItem();
            this.lblOrgCategory = new UltraLabel();
            this.cboOrgCategory = new PagingComboEditor();
            this.lblPersOrg = new UltraLabel();
            this.cboPersOrg = new PagingComboEditor();
            this.txtOrgId = new UltraTextEditor();
            this.lblOrgId = new UltraLabel();
            this.btnFacBadge = new UltraButton();
            this.ttMgr = new UltraToolTipManager(this.components);
            this.txtSiteNo = new UltraTextEditor();
            this.cmAccessList = new ContextMenuStrip(this.components);
            this.mnuShowAccessList = new ToolStripMenuItem();
            this.pnlBadging = new Panel();
            this.tsPIVI = new UltraTabPageControl();
            this.txtPiviData = new UltraTextEditor();
            this.lblPiviData = new UltraLabel();
            this._PluginBase_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this.tbmPersonnel = new UltraToolbarsManager(this.components);
            this._PluginBase_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._PluginBase_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this._PluginBase_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this.lblDefaultFloor = new UltraLabel();
            this.gbFeatures = new UltraGroupBox();
            this.chkFeature8 = new UltraCheckEditor();
            this.chkFeature7 = new UltraCheckEditor();
            this.chkFeature6 = new UltraCheckEditor();
            this.chkFeature5 = new UltraCheckEditor();
            this.chkFeature4 = new UltraCheckEditor();
            this.chkFeature3 = new UltraCheckEditor();
            this.chkFeature2 = new UltraCheckEditor();
            this.chkFeature1 = new UltraCheckEditor();
            this.cboElevetorDoorType = new UltraComboEditor();
            this.lblDoor = new UltraLabel();
            this.seDefaultFloor = new UltraNumericEditor();
            this.btnPhoneBadgeEmail = new UltraButton();
            this.chkExcludeFromPrivacyMode = new UltraCheckEditor();
            this.btnNewMobileCredential = new UltraButton();
            this.panel4 = new Panel();
            this.pnlDifferentTimeZoneWarningMsg = new Panel();
            this.lblDifferentTimeZoneWarningMsg = new Label();
            this.panel5 = new Panel();
            this.lblPartitionInfo = new UltraLabel();
            foreach (var field in typeof(PersonnelView).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
            {
                Control control = field.GetValue(this) as Control;
                if (control != null && string.IsNullOrEmpty(control.Name))
                    control.Name = field.Name;
            }
            this.SuspendLayout();
            // the tabs
            AddTab(this.tcMain, "AccessGroups", this.tpAccessGroups);
            AddTab(this.tcMain, "Control", this.tpControl);
            AddTab(this.tcMain, "Personal", this.tpPersonal);
            AddTab(this.tcMain, "Elevator", this.tpElevetor);
            AddTab(this.tcMain, "Custom", this.tpCustom);
            AddTab(this.tcMain, "Badging", this.tpBadging);
            AddTab(this.tcAccessGroups, "AccessGroupsDet", this.tpAccessGroupsDet);
            AddTab(this.tcAccessGroups, "DedicatedAccess", this.tpDedicatedAccess);
            AddTab(this.tcBadge, "Std", this.tsStd);
            AddTab(this.tcBadge, "PIV", this.tsPIV);
            AddTab(this.tcBadge, "PIVI", this.tsPIVI);
            this.tcAccessGroups.Dock = this.ucAccessGroupTree1.Dock = this.grdCustom.Dock = this.pnlBadging.Dock = DockStyle.Fill;
            this.tpAccessGroups.Controls.Add(this.tcAccessGroups);
            this.tpDedicatedAccess.Controls.Add(this.ucAccessGroupTree1);
            this.tpCustom.Controls.Add(this.grdCustom);
            this.tpBadging.Controls.Add(this.pnlBadging);
            this.tcBadge.Size = new Size(470, 150);
            this.grdAccessGroups.Size = new Size(470, 200);
            this.pbPhoto.Size = new Size(120, 140);
            this.pbPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.lblDifferentTimeZoneWarningMsg.ForeColor = this.lblPartitionInfo.ForeColor = Color.Red;
            this.pnlDifferentTimeZoneWarningMsg.Visible = this.lblPartitionInfo.Visible = false;
            Rows(this.pnlName, this.lblLastName, this.txtLastName, this.lblFirstName, this.txtFirstName, this.lblMiddleName, this.txtMiddleName);
            Rows(this.gboFacBadge, this.lblFacBadge, this.txtFacBadgeFacility, this.txtFacBadgeBadge);
            Rows(this.tsStd, this.lblBadgeNumber, this.txtBadgeNumber, this.lblFacility, this.seFacility, this.lblEmbossedID, this.txtEmbossedID, this.lblReIssue, this.seReIssue, this.btnFacBadge, this.gboFacBadge, this.btnNewMobileCredential, this.btnPhoneBadgeEmail);
            Rows(this.tsPIV, this.lblBadgeCredential, this.txtBadgeCredential, this.lblAgencyCode, this.txtAgencyCode, this.lblSiteNo, this.txtSiteNo, this.lblCredentialSeries, this.seCredentialSeries, this.lblPIVReIssue, this.sePIVReIssue, this.lblPIVPersonId, this.txtPIVPersonId, this.lblOrgCategory, this.cboOrgCategory, this.lblPersOrg, this.cboPersOrg, this.lblOrgId, this.txtOrgId);
            Rows(this.tsPIVI, this.lblPiviData, this.txtPiviData);
            Rows(this.pnlDifferentTimeZoneWarningMsg, this.lblDifferentTimeZoneWarningMsg);
            // the name panel heads the selected badge tab (tcBadge_SelectedTabChanged moves it): the badge rows sit below it
            foreach (Control page in new Control[] { this.tsStd, this.tsPIV, this.tsPIVI })
                foreach (Control c in page.Controls)
                    c.Top += this.pnlName.Height;
            this.tcBadge.Height = this.btnPhoneBadgeEmail.Bottom + 40;
            Rows(this.tpGeneral, this.tcBadge, this.lblPINCode, this.txtPINCode, this.lblAccessTime, this.seAccessTime, this.lblBadgeUseLimit, this.seBadgeUseLimit, this.lblActivationDate, this.deActivationDate, this.lblExpirationDate, this.deExpirationDate, this.lblHolidayCalendar, this.cboHolidayCalendar, this.lblTELRATIXPermissions, this.cboTELRATIXPermissions, this.chkEnabled, this.chkTracked, this.chkEscorted, this.chkStayonPanel, this.chkInitialDownload, this.chkVehicleTag, this.chkSupervisor, this.chkFirstIn, this.chkExcludeFromPrivacyMode, this.lblPartitionInfo, this.pnlDifferentTimeZoneWarningMsg, this.pbPhoto);
            this.tcBadge.Width = 500;
            Rows(this.tpAccessGroupsDet, this.lblAccessGroupName, this.txtAccessGroupName, this.lblGetTemplate, this.cboGetTemplate, this.chkDedicatedAccess, this.cboAccessGroup, this.btnNewAG, this.btnDeleteAG, this.grdAccessGroups);
            Rows(this.tpDedicatedAccess, this.ucAccessGroupTree1);
            Rows(this.panel1, this.chkExemptfromAPBAreaChecking, this.lblInArea, this.cboInArea, this.chkDurationUse);
            Rows(this.gboApbControl, this.rbExemptfromAPB, this.rbAPBIn, this.rbAPBOut, this.rbSetINOUTonNextUse, this.panel1);
            Rows(this.panel2, this.rbInactive, this.rbShunting);
            Rows(this.gboAlarmShuntControl, this.lblCurrentState, this.panel2, this.lblShuntGroup, this.cboShuntGroup, this.chkShuntByDesignatedReader);
            Rows(this.gboCategoryCounters, this.chkCategory1, this.chkCategory2, this.chkCategory3, this.chkCategory4, this.chkCategory5, this.chkCategory6, this.chkCategory7, this.chkCategory8, this.chkCategory9, this.chkCategory10, this.chkCategory11, this.chkCategory12, this.chkCategory13, this.chkCategory14, this.chkCategory15, this.chkCategory16);
            Rows(this.tpControl, this.gboApbControl, this.gboAlarmShuntControl, this.gboCategoryCounters, this.btnLegacyCheck);
            Rows(this.tpPersonal, this.lblCompanyID, this.cboCompanyID, this.lblDepartment, this.cboDepartment, this.lblLocation, this.cboLocation, this.lblSupervisor, this.cboSupervisor, this.lblHireDate, this.deHireDate, this.lblDateofBirth, this.deDateofBirth, this.lblGender, this.cboGender, this.lblMiddleNamePersonal, this.txtMiddleNamePersonal, this.lblSocSecNum, this.txtSocSecNum, this.lblPhone, this.txtPhone, this.lblPhoneExt, this.txtPhoneExt, this.lblVehicleMake, this.txtVehicleMake, this.lblLicensePlate, this.txtLicensePlate, this.lblRemarks, this.txtRemarks);
            Rows(this.gbFeatures, this.chkFeature1, this.chkFeature2, this.chkFeature3, this.chkFeature4, this.chkFeature5, this.chkFeature6, this.chkFeature7, this.chkFeature8);
            Rows(this.tpElevetor, this.lblDefaultFloor, this.seDefaultFloor, this.lblDoor, this.cboElevetorDoorType, this.gbFeatures);
            Rows(this.panel3, this.rbAll, this.rbFind, this.lblField, this.cboField, this.lblValue, this.cboValue, this.lblPartitionFind, this.cboPartitionFind, this.btnFind, this.btnShowAll);
            this.pnlName.Parent = this.tsStd;
            this.pnlName.SetBounds(8, 4, 470, this.pnlName.Height);
            this.panel3.Width = 470;
            // the find box over the tabs
            this.ExpGrpBxPnl.Controls.Add(this.panel3);
            this.ExpGrpBxPnl.Dock = DockStyle.Fill;
            this.gboFind.Controls.Add(this.ExpGrpBxPnl);
            this.gboFind.Dock = DockStyle.Top;
            this.gboFind.Height = this.panel3.Height + 24;
            this.pnlCenter.Controls.Add(this.gboFind);
            this.pnlCenter.Controls.SetChildIndex(this.gboFind, 1);
            // the menus
            this.contextMenuStrip1.Items.Add(this.showEventsToolStripMenuItem);
            this.cmBatchModify.Items.AddRange(new ToolStripItem[] { this.mnuBatchModify, this.mnuBatchDelete });
            this.cmAccessList.Items.Add(this.mnuShowAccessList);
            this.cboCompanyID.ContextMenuStrip = this.cboDepartment.ContextMenuStrip = this.cboLocation.ContextMenuStrip = this.cboSupervisor.ContextMenuStrip = this.cmBatchModify;
            this.txtBadgeNumber.ContextMenuStrip = this.contextMenuStrip1;
            // the screen's own toolbar
            foreach (UltraToolbarsDockArea dockArea in new[] { this._PluginBase_Toolbars_Dock_Area_Left, this._PluginBase_Toolbars_Dock_Area_Right, this._PluginBase_Toolbars_Dock_Area_Top, this._PluginBase_Toolbars_Dock_Area_Bottom })
                dockArea.ToolbarsManager = this.tbmPersonnel;
            this._PluginBase_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this.Controls.Add(this._PluginBase_Toolbars_Dock_Area_Top);
            this.tbmPersonnel.Tools.AddRange(new ToolBase[] { new ButtonTool("New Badge"), new ButtonTool("Delete Badge"), new ButtonTool("Find"), new ButtonTool("NewMobileCredential"), new LabelTool("LabelToolDisplay"), new LabelTool("LabelToolUserString") });
            UltraToolbar toolbar = this.tbmPersonnel.Toolbars.AddToolbar("Personnel");
            foreach (ToolBase tool in this.tbmPersonnel.Tools)
                toolbar.Tools.AddTool(tool.Key);
            this.tbmPersonnel.DockWithinContainer = this;
            // the handlers
            this.cboPartitionFind.KeyDown += this.CboPartitionFind_KeyDown;
            this.cboPartitionFind.SelectionChanged += this.CboPartitionFind_SelectionChanged;
            this.btnDeleteAG.Click += this.btnDeleteAG_Click;
            this.btnFacBadge.Click += this.btnFacBadge_Click;
            this.btnFind.Click += this.btnFind_Click;
            this.btnLegacyCheck.Click += this.btnLegacyCheck_Click;
            this.btnNewAG.Click += this.btnNewAG_Click;
            this.btnNewMobileCredential.Click += this.btnNewMobileCredential_Click;
            this.btnPhoneBadgeEmail.Click += this.btnPhoneBadgeEmail_Click;
            this.btnShowAll.Click += this.btnShowAll_Click;
            this.cboCompanyID.Leave += this.cboCompanyID_Leave;
            this.cboField.ValueChanged += this.cboField_ValueChanged;
            this.cboGetTemplate.ValueChanged += this.cboGetTemplate_ValueChanged;
            this.cboShuntGroup.ValueChanged += this.cboShuntGroup_ValueChanged;
            this.cboValue.KeyDown += this.cboValue_KeyDown;
            this.chkEnabled.Leave += this.chkEnabled_Leave;
            this.chkFeature1.CheckedChanged += this.chkFeature1_CheckedChanged;
            this.chkFeature2.CheckedChanged += this.chkFeature2_CheckedChanged;
            this.deActivationDate.Leave += this.deActivationDate_Leave;
            this.deExpirationDate.Leave += this.deExpirationDate_Leave;
            this.grdAccessGroups.CellChange += this.grdAccessGroups_CellChange;
            this.grdAccessGroups.CellDataError += this.grdAccessGroups_CellDataError;
            this.grdAccessGroups.KeyDown += this.grdAccessGroups_KeyDown;
            this.grdAccessGroups.MouseDown += this.grdAccessGroups_MouseDown;
            this.lblCurrentState.MouseEnter += this.lblCurrentState_MouseEnter;
            this.lblCurrentState.MouseLeave += this.lblCurrentState_MouseLeave;
            this.lblInArea.Click += this.lblInArea_Click;
            this.mnuBatchDelete.Click += this.mnuBatchDelete_Click;
            this.mnuBatchModify.Click += this.mnuBatchModify_Click;
            this.rbFind.CheckedChanged += this.rbFind_CheckedChanged;
            this.rbInactive.CheckedChanged += this.rbInactive_CheckedChanged;
            this.rbSetINOUTonNextUse.CheckedChanged += this.rbSetINOUTonNextUse_CheckedChanged;
            this.rbShunting.CheckedChanged += this.rbShunting_CheckedChanged;
            this.showEventsToolStripMenuItem.Click += this.showEventsToolStripMenuItem_Click;
            this.tbmPersonnel.ToolClick += this.tbmPersonnel_ToolClick;
            this.tcBadge.SelectedTabChanged += this.tcBadge_SelectedTabChanged;
            this.tcMain.SelectedTabChanged += this.tcMain_SelectedTabChanged;
            this.tpAccessGroupsDet.Click += this.tpAccessGroupsDet_Click;
            this.txtAgencyCode.KeyDown += this.txtAgencyCode_KeyDown;
            this.txtAgencyCode.TextChanged += this.txtAgencyCode_TextChanged;
            this.txtBadgeCredential.KeyDown += this.txtBadgeCredential_KeyDown;
            this.txtBadgeCredential.Leave += this.txtBadgeCredential_Leave;
            this.txtBadgeCredential.TextChanged += this.txtBadgeCredential_TextChanged;
            this.txtBadgeNumber.KeyDown += this.txtBadgeNumber_KeyDown;
            this.txtBadgeNumber.Leave += this.txtBadgeNumber_Leave;
            this.txtBadgeNumber.ValueChanged += this.txtBadgeNumber_ValueChanged;
            this.txtEmbossedID.KeyDown += this.txtEmbossedID_KeyDown;
            this.cboPartitionGroups.ValueChanged += this.cboPartitionGroups_ValueChanged;
            this.txtFacBadgeBadge.KeyDown += this.txtFacBadgeBadge_KeyDown;
            this.txtFacBadgeFacility.KeyDown += this.txtFacBadgeFacility_KeyDown;
            this.txtFacBadgeFacility.KeyPress += this.txtFacBadgeFacility_KeyPress;
            this.txtOrgId.TextChanged += this.txtOrgId_TextChanged;
            this.txtPINCode.KeyDown += this.txtPINCode_KeyDown;
            this.txtPINCode.Leave += this.txtPINCode_Leave;
            this.txtPINCode.TextChanged += this.txtPINCode_TextChanged;
            this.txtPIVPersonId.KeyDown += this.txtPIVPersonId_KeyDown;
            this.txtPIVPersonId.TextChanged += this.txtPIVPersonId_TextChanged;
            this.txtPiviData.TextChanged += this.txtPiviData_TextChanged;
            this.txtSiteNo.KeyDown += this.txtSiteNo_KeyDown;
            this.txtSiteNo.TextChanged += this.txtSiteNo_TextChanged;
            this.txtSocSecNum.KeyDown += this.txtSocSecNum_KeyDown;
            this.txtSocSecNum.Leave += this.txtSocSecNum_Leave;
            this.txtSocSecNum.TextChanged += this.txtSocSecNum_TextChanged;
            this.Name = "PersonnelView";
            this.ResumeLayout(false);
        }

        private static void AddTab(UltraTabControl tabControl, string key, UltraTabPageControl page)
        {
            UltraTab tab = new UltraTab(key);
            tab.TabPage = page;
            page.AutoScroll = true;
            tabControl.Controls.Add(page);
            tabControl.Tabs.AddRange(new UltraTab[] { tab });
        }

        /// <summary>
        /// Puts the controls in rows: a label with the editor that follows it, anything else alone;
        /// a container takes the height of its rows.
        /// </summary>
        private static void Rows(Control parent, params Control[] controls)
        {
            int y = 8;
            for (int i = 0; i < controls.Length; i++)
            {
                Control control = controls[i];
                bool label = control is Label && !(control is LinkLabel);
                if (label && i + 1 < controls.Length && !(controls[i + 1] is Label))
                {
                    control.SetBounds(8, y + 3, 140, 18);
                    parent.Controls.Add(control);
                    control = controls[++i];
                    control.SetBounds(152, y, 220, control.Height);
                }
                else if (control is GroupBox || control is Panel || control is UltraGrid || control is TabControl || control is UCAccessGroupTree)
                    control.SetBounds(8, y, 470, control.Height);
                else
                    control.SetBounds(8, y, label ? 460 : 300, label ? 18 : control.Height);
                parent.Controls.Add(control);
                y += control.Height + 4;
            }
            if (parent is GroupBox || parent is Panel)
                parent.Height = y + (parent is GroupBox ? 12 : 0);
        }
    }
}
