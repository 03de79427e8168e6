namespace VelriRex.ManualArchive 
{
  partial class ManualArchiveView
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance(650749451);
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance(650749607);
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("tbMain");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArchiveData");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ArchiveState", "Archive");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("RestoreState", "Restore");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbMgrButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArchiveData");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelriRex.ManualArchive.ManualArchiveView));
            Infragistics.Win.UltraWinToolbars.ButtonTool tbMgrButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool tbMgrStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ArchiveState", "Archive");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tbMgrStateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("RestoreState", "Restore");
            this.tpConfiguration = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cboDatabase = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblDatabase = new Infragistics.Win.Misc.UltraLabel();
            this.cboServer = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblServer = new Infragistics.Win.Misc.UltraLabel();
            this.lblSourceDest = new Infragistics.Win.Misc.UltraLabel();
            this.chkScriptingData = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkBelmeTro = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDVRConfiguration = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkPersonnelRecords = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkSystemSettings = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkMaps = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkOperators = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTimeSchedules = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkHardware = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkPartitions = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkFacilityCodes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkBadgeFormats = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAlertResponses = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAccessGroups = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tpEvents = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlPartition = new System.Windows.Forms.Panel();
            this.cboPartition = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblPartition = new Infragistics.Win.Misc.UltraLabel();
            this.chkAltSource = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlAltDestSource = new System.Windows.Forms.Panel();
            this.cboAltEventDatabase = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblAltDatabase = new Infragistics.Win.Misc.UltraLabel();
            this.cboAltEventServer = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblAltSource = new Infragistics.Win.Misc.UltraLabel();
            this.pnlEventSource = new System.Windows.Forms.Panel();
            this.cboEventDatabase = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblEventDatabase = new Infragistics.Win.Misc.UltraLabel();
            this.cboEventServer = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblEventServer = new Infragistics.Win.Misc.UltraLabel();
            this.lblEventSource = new Infragistics.Win.Misc.UltraLabel();
            this.gbBackupPeriod = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkInclude = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.rbAllEvents = new System.Windows.Forms.RadioButton();
            this.dtePrior = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.rbPriorTo = new System.Windows.Forms.RadioButton();
            this.ManualArchiveView_Fill_Panel = new System.Windows.Forms.Panel();
            this.gbProgress = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.lblDestDatabaseDatabasename = new Infragistics.Win.Misc.UltraLabel();
            this.lblDestinationServerServername = new Infragistics.Win.Misc.UltraLabel();
            this.lblSourceDatabaseDatabasename = new Infragistics.Win.Misc.UltraLabel();
            this.lblSourceServerServerName = new Infragistics.Win.Misc.UltraLabel();
            this.lblConfiguration = new Infragistics.Win.Misc.UltraLabel();
            this.lblTypeofActionArchive = new Infragistics.Win.Misc.UltraLabel();
            this.lblArchivingRestoring = new Infragistics.Win.Misc.UltraLabel();
            this.pbMain = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.sbMain = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.tcMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._ManualArchiveView_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.tbMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ManualArchiveView_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ManualArchiveView_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ManualArchiveView_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.fieldSecurityComponent = new VelriRex.Plugin.Common.FieldSecurityComponent(this.components);
            this.tpConfiguration.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScriptingData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBelmeTro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDVRConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPersonnelRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOperators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeSchedules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHardware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPartitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFacilityCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeFormats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertResponses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAccessGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAll)).BeginInit();
            this.tpEvents.SuspendLayout();
            this.pnlPartition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAltSource)).BeginInit();
            this.pnlAltDestSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAltEventDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAltEventServer)).BeginInit();
            this.pnlEventSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackupPeriod)).BeginInit();
            this.gbBackupPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtePrior)).BeginInit();
            this.ManualArchiveView_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbProgress)).BeginInit();
            this.gbProgress.SuspendLayout();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMgr)).BeginInit();
            this.SuspendLayout();
            // 
            // tpConfiguration
            // 
            this.tpConfiguration.Controls.Add(this.panel1);
            this.tpConfiguration.Controls.Add(this.chkScriptingData);
            this.tpConfiguration.Controls.Add(this.chkBelmeTro);
            this.tpConfiguration.Controls.Add(this.chkDVRConfiguration);
            this.tpConfiguration.Controls.Add(this.chkPersonnelRecords);
            this.tpConfiguration.Controls.Add(this.chkSystemSettings);
            this.tpConfiguration.Controls.Add(this.chkMaps);
            this.tpConfiguration.Controls.Add(this.chkOperators);
            this.tpConfiguration.Controls.Add(this.chkTimeSchedules);
            this.tpConfiguration.Controls.Add(this.chkHardware);
            this.tpConfiguration.Controls.Add(this.chkPartitions);
            this.tpConfiguration.Controls.Add(this.chkFacilityCodes);
            this.tpConfiguration.Controls.Add(this.chkBadgeFormats);
            this.tpConfiguration.Controls.Add(this.chkAlertResponses);
            this.tpConfiguration.Controls.Add(this.chkAccessGroups);
            this.tpConfiguration.Controls.Add(this.chkAll);
            this.tpConfiguration.Location = new System.Drawing.Point(1, 20);
            this.tpConfiguration.Name = "tpConfiguration";
            this.tpConfiguration.Size = new System.Drawing.Size(662, 235);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cboDatabase);
            this.panel1.Controls.Add(this.lblDatabase);
            this.panel1.Controls.Add(this.cboServer);
            this.panel1.Controls.Add(this.lblServer);
            this.panel1.Controls.Add(this.lblSourceDest);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(662, 39);
            this.panel1.TabIndex = 15;
            // 
            // cboDatabase
            // 
            this.cboDatabase.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboDatabase.Location = new System.Drawing.Point(359, 7);
            this.cboDatabase.Name = "cboDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.cboDatabase, "Destination Database");
            this.cboDatabase.Size = new System.Drawing.Size(300, 21);
            this.cboDatabase.TabIndex = 4;
            this.cboDatabase.ValueChanged += new System.EventHandler(this.cboDatabase_ValueChanged);
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(300, 11);
            this.lblDatabase.Name = "lblDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDatabase, "Destination Database");
            this.lblDatabase.Size = new System.Drawing.Size(53, 14);
            this.lblDatabase.TabIndex = 3;
            this.lblDatabase.Text = "Database";
            // 
            // cboServer
            // 
            this.cboServer.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboServer.Location = new System.Drawing.Point(107, 7);
            this.cboServer.Name = "cboServer";
            this.fieldSecurityComponent.SetSecurityKey(this.cboServer, "Destination Server");
            this.cboServer.Size = new System.Drawing.Size(187, 21);
            this.cboServer.TabIndex = 2;
            this.cboServer.ValueChanged += new System.EventHandler(this.cboServer_ValueChanged);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(63, 11);
            this.lblServer.Name = "lblServer";
            this.fieldSecurityComponent.SetSecurityKey(this.lblServer, "Destination Server");
            this.lblServer.Size = new System.Drawing.Size(38, 14);
            this.lblServer.TabIndex = 1;
            this.lblServer.Text = "Server";
            // 
            // lblSourceDest
            // 
            this.lblSourceDest.AutoSize = true;
            this.lblSourceDest.Location = new System.Drawing.Point(4, 11);
            this.lblSourceDest.Name = "lblSourceDest";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSourceDest, "Destination Server");
            this.lblSourceDest.Size = new System.Drawing.Size(61, 14);
            this.lblSourceDest.TabIndex = 0;
            this.lblSourceDest.Text = "Destination";
            // 
            // chkScriptingData
            // 
            this.chkScriptingData.AutoSize = true;
            this.chkScriptingData.Location = new System.Drawing.Point(364, 143);
            this.chkScriptingData.Name = "chkScriptingData";
            this.fieldSecurityComponent.SetSecurityKey(this.chkScriptingData, "Scripting Data");
            this.chkScriptingData.Size = new System.Drawing.Size(92, 17);
            this.chkScriptingData.TabIndex = 14;
            this.chkScriptingData.Text = "Scripting Data";
            this.chkScriptingData.CheckedChanged += new System.EventHandler(this.chkOtherConfig_CheckedChanged);
            // 
            // chkBelmeTro
            // 
            this.chkBelmeTro.AutoSize = true;
            this.chkBelmeTro.Location = new System.Drawing.Point(364, 120);
            this.chkBelmeTro.Name = "chkBelmeTro";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBelmeTro, "TELRATIX Integration");
            this.chkBelmeTro.Size = new System.Drawing.Size(118, 17);
            this.chkBelmeTro.TabIndex = 13;
            this.chkBelmeTro.Text = "TELRATIX Integration";
            this.chkBelmeTro.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // chkDVRConfiguration
            // 
            this.chkDVRConfiguration.AutoSize = true;
            this.chkDVRConfiguration.Location = new System.Drawing.Point(364, 97);
            this.chkDVRConfiguration.Name = "chkDVRConfiguration";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDVRConfiguration, "DVR Configuration");
            this.chkDVRConfiguration.Size = new System.Drawing.Size(116, 17);
            this.chkDVRConfiguration.TabIndex = 12;
            this.chkDVRConfiguration.Text = "DVR Configuration";
            this.chkDVRConfiguration.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // chkPersonnelRecords
            // 
            this.chkPersonnelRecords.AutoSize = true;
            this.chkPersonnelRecords.Location = new System.Drawing.Point(364, 74);
            this.chkPersonnelRecords.Name = "chkPersonnelRecords";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPersonnelRecords, "Personnel Records");
            this.chkPersonnelRecords.Size = new System.Drawing.Size(117, 17);
            this.chkPersonnelRecords.TabIndex = 11;
            this.chkPersonnelRecords.Text = "Personnel Records";
            this.chkPersonnelRecords.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // chkSystemSettings
            // 
            this.chkSystemSettings.AutoSize = true;
            this.chkSystemSettings.Location = new System.Drawing.Point(201, 166);
            this.chkSystemSettings.Name = "chkSystemSettings";
            this.fieldSecurityComponent.SetSecurityKey(this.chkSystemSettings, "System Settings");
            this.chkSystemSettings.Size = new System.Drawing.Size(103, 17);
            this.chkSystemSettings.TabIndex = 10;
            this.chkSystemSettings.Text = "System Settings";
            this.chkSystemSettings.CheckedChanged += new System.EventHandler(this.chkOtherConfig_CheckedChanged);
            // 
            // chkMaps
            // 
            this.chkMaps.AutoSize = true;
            this.chkMaps.Location = new System.Drawing.Point(201, 143);
            this.chkMaps.Name = "chkMaps";
            this.fieldSecurityComponent.SetSecurityKey(this.chkMaps, "Maps");
            this.chkMaps.Size = new System.Drawing.Size(49, 17);
            this.chkMaps.TabIndex = 9;
            this.chkMaps.Text = "Maps";
            this.chkMaps.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // chkOperators
            // 
            this.chkOperators.AutoSize = true;
            this.chkOperators.Location = new System.Drawing.Point(201, 120);
            this.chkOperators.Name = "chkOperators";
            this.fieldSecurityComponent.SetSecurityKey(this.chkOperators, "Operators");
            this.chkOperators.Size = new System.Drawing.Size(72, 17);
            this.chkOperators.TabIndex = 8;
            this.chkOperators.Text = "Operators";
            this.chkOperators.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // chkTimeSchedules
            // 
            this.chkTimeSchedules.AutoSize = true;
            this.chkTimeSchedules.Location = new System.Drawing.Point(201, 97);
            this.chkTimeSchedules.Name = "chkTimeSchedules";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTimeSchedules, "Time Schedules");
            this.chkTimeSchedules.Size = new System.Drawing.Size(102, 17);
            this.chkTimeSchedules.TabIndex = 7;
            this.chkTimeSchedules.Text = "Time Schedules";
            this.chkTimeSchedules.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // chkHardware
            // 
            this.chkHardware.AutoSize = true;
            this.chkHardware.Location = new System.Drawing.Point(201, 74);
            this.chkHardware.Name = "chkHardware";
            this.fieldSecurityComponent.SetSecurityKey(this.chkHardware, "Hardware");
            this.chkHardware.Size = new System.Drawing.Size(70, 17);
            this.chkHardware.TabIndex = 6;
            this.chkHardware.Text = "Hardware";
            this.chkHardware.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // chkPartitions
            // 
            this.chkPartitions.AutoSize = true;
            this.chkPartitions.Location = new System.Drawing.Point(41, 166);
            this.chkPartitions.Name = "chkPartitions";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPartitions, "Partitions");
            this.chkPartitions.Size = new System.Drawing.Size(69, 17);
            this.chkPartitions.TabIndex = 5;
            this.chkPartitions.Text = "Partitions";
            // 
            // chkFacilityCodes
            // 
            this.chkFacilityCodes.AutoSize = true;
            this.chkFacilityCodes.Location = new System.Drawing.Point(41, 143);
            this.chkFacilityCodes.Name = "chkFacilityCodes";
            this.fieldSecurityComponent.SetSecurityKey(this.chkFacilityCodes, "Facility Codes");
            this.chkFacilityCodes.Size = new System.Drawing.Size(92, 17);
            this.chkFacilityCodes.TabIndex = 4;
            this.chkFacilityCodes.Text = "Facility Codes";
            this.chkFacilityCodes.CheckedChanged += new System.EventHandler(this.chkOtherConfig_CheckedChanged);
            // 
            // chkBadgeFormats
            // 
            this.chkBadgeFormats.AutoSize = true;
            this.chkBadgeFormats.Location = new System.Drawing.Point(41, 120);
            this.chkBadgeFormats.Name = "chkBadgeFormats";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadgeFormats, "Badge Formats");
            this.chkBadgeFormats.Size = new System.Drawing.Size(98, 17);
            this.chkBadgeFormats.TabIndex = 3;
            this.chkBadgeFormats.Text = "Badge Formats";
            this.chkBadgeFormats.CheckedChanged += new System.EventHandler(this.chkOtherConfig_CheckedChanged);
            // 
            // chkAlertResponses
            // 
            this.chkAlertResponses.AutoSize = true;
            this.chkAlertResponses.Location = new System.Drawing.Point(41, 97);
            this.chkAlertResponses.Name = "chkAlertResponses";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAlertResponses, "Alert Responses");
            this.chkAlertResponses.Size = new System.Drawing.Size(104, 17);
            this.chkAlertResponses.TabIndex = 2;
            this.chkAlertResponses.Text = "Alert Responses";
            this.chkAlertResponses.CheckedChanged += new System.EventHandler(this.chkOtherConfig_CheckedChanged);
            // 
            // chkAccessGroups
            // 
            this.chkAccessGroups.AutoSize = true;
            this.chkAccessGroups.Location = new System.Drawing.Point(41, 74);
            this.chkAccessGroups.Name = "chkAccessGroups";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAccessGroups, "Access Gropus");
            this.chkAccessGroups.Size = new System.Drawing.Size(98, 17);
            this.chkAccessGroups.TabIndex = 1;
            this.chkAccessGroups.Text = "Access Groups";
            this.chkAccessGroups.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(7, 48);
            this.chkAll.Name = "chkAll";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAll, "All");
            this.chkAll.Size = new System.Drawing.Size(34, 17);
            this.chkAll.TabIndex = 0;
            this.chkAll.Text = "All";
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // tpEvents
            // 
            this.tpEvents.Controls.Add(this.pnlPartition);
            this.tpEvents.Controls.Add(this.chkAltSource);
            this.tpEvents.Controls.Add(this.pnlAltDestSource);
            this.tpEvents.Controls.Add(this.pnlEventSource);
            this.tpEvents.Controls.Add(this.gbBackupPeriod);
            this.tpEvents.Location = new System.Drawing.Point(-10000, -10000);
            this.tpEvents.Name = "tpEvents";
            this.tpEvents.Size = new System.Drawing.Size(662, 235);
            // 
            // pnlPartition
            // 
            this.pnlPartition.Controls.Add(this.cboPartition);
            this.pnlPartition.Controls.Add(this.lblPartition);
            this.pnlPartition.Location = new System.Drawing.Point(0, 112);
            this.pnlPartition.Name = "pnlPartition";
            this.pnlPartition.Size = new System.Drawing.Size(662, 39);
            this.pnlPartition.TabIndex = 8;
            // 
            // cboPartition
            // 
            this.cboPartition.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPartition.Location = new System.Drawing.Point(107, 7);
            this.cboPartition.Name = "cboPartition";
            this.fieldSecurityComponent.SetSecurityKey(this.cboPartition, "Alt Source Server");
            this.cboPartition.Size = new System.Drawing.Size(284, 21);
            this.cboPartition.TabIndex = 2;
            // 
            // lblPartition
            // 
            this.lblPartition.AutoSize = true;
            this.lblPartition.Location = new System.Drawing.Point(4, 11);
            this.lblPartition.Name = "lblPartition";
            this.lblPartition.Size = new System.Drawing.Size(46, 14);
            this.lblPartition.TabIndex = 0;
            this.lblPartition.Text = "Partition";
            // 
            // chkAltSource
            // 
            this.chkAltSource.AutoSize = true;
            this.chkAltSource.Location = new System.Drawing.Point(4, 45);
            this.chkAltSource.Name = "chkAltSource";
            this.chkAltSource.Size = new System.Drawing.Size(105, 17);
            this.chkAltSource.TabIndex = 4;
            this.chkAltSource.Text = "Alternate Source";
            this.chkAltSource.CheckedChanged += new System.EventHandler(this.chkAltSource_CheckedChanged);
            // 
            // pnlAltDestSource
            // 
            this.pnlAltDestSource.Controls.Add(this.cboAltEventDatabase);
            this.pnlAltDestSource.Controls.Add(this.lblAltDatabase);
            this.pnlAltDestSource.Controls.Add(this.cboAltEventServer);
            this.pnlAltDestSource.Controls.Add(this.lblAltSource);
            this.pnlAltDestSource.Location = new System.Drawing.Point(0, 65);
            this.pnlAltDestSource.Name = "pnlAltDestSource";
            this.pnlAltDestSource.Size = new System.Drawing.Size(662, 39);
            this.pnlAltDestSource.TabIndex = 7;
            // 
            // cboAltEventDatabase
            // 
            this.cboAltEventDatabase.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboAltEventDatabase.Location = new System.Drawing.Point(359, 7);
            this.cboAltEventDatabase.Name = "cboAltEventDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.cboAltEventDatabase, "Alt Source Database");
            this.cboAltEventDatabase.Size = new System.Drawing.Size(300, 21);
            this.cboAltEventDatabase.TabIndex = 4;
            this.cboAltEventDatabase.ValueChanged += new System.EventHandler(this.cboAltEventDatabase_ValueChanged);
            // 
            // lblAltDatabase
            // 
            this.lblAltDatabase.AutoSize = true;
            this.lblAltDatabase.Location = new System.Drawing.Point(300, 11);
            this.lblAltDatabase.Name = "lblAltDatabase";
            this.lblAltDatabase.Size = new System.Drawing.Size(53, 14);
            this.lblAltDatabase.TabIndex = 3;
            this.lblAltDatabase.Text = "Database";
            // 
            // cboAltEventServer
            // 
            this.cboAltEventServer.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboAltEventServer.Location = new System.Drawing.Point(107, 7);
            this.cboAltEventServer.Name = "cboAltEventServer";
            this.fieldSecurityComponent.SetSecurityKey(this.cboAltEventServer, "Alt Source Server");
            this.cboAltEventServer.Size = new System.Drawing.Size(187, 21);
            this.cboAltEventServer.TabIndex = 2;
            this.cboAltEventServer.ValueChanged += new System.EventHandler(this.cboAltEventServer_ValueChanged);
            // 
            // lblAltSource
            // 
            this.lblAltSource.AutoSize = true;
            this.lblAltSource.Location = new System.Drawing.Point(4, 11);
            this.lblAltSource.Name = "lblAltSource";
            this.lblAltSource.Size = new System.Drawing.Size(60, 14);
            this.lblAltSource.TabIndex = 0;
            this.lblAltSource.Text = "Alt. Source";
            // 
            // pnlEventSource
            // 
            this.pnlEventSource.Controls.Add(this.cboEventDatabase);
            this.pnlEventSource.Controls.Add(this.lblEventDatabase);
            this.pnlEventSource.Controls.Add(this.cboEventServer);
            this.pnlEventSource.Controls.Add(this.lblEventServer);
            this.pnlEventSource.Controls.Add(this.lblEventSource);
            this.pnlEventSource.Location = new System.Drawing.Point(0, 0);
            this.pnlEventSource.Name = "pnlEventSource";
            this.pnlEventSource.Size = new System.Drawing.Size(662, 39);
            this.pnlEventSource.TabIndex = 6;
            // 
            // cboEventDatabase
            // 
            this.cboEventDatabase.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboEventDatabase.Location = new System.Drawing.Point(359, 7);
            this.cboEventDatabase.Name = "cboEventDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEventDatabase, "Source Database");
            this.cboEventDatabase.Size = new System.Drawing.Size(300, 21);
            this.cboEventDatabase.TabIndex = 4;
            this.cboEventDatabase.ValueChanged += new System.EventHandler(this.cboEventDatabase_ValueChanged);
            // 
            // lblEventDatabase
            // 
            this.lblEventDatabase.AutoSize = true;
            this.lblEventDatabase.Location = new System.Drawing.Point(300, 11);
            this.lblEventDatabase.Name = "lblEventDatabase";
            this.lblEventDatabase.Size = new System.Drawing.Size(53, 14);
            this.lblEventDatabase.TabIndex = 3;
            this.lblEventDatabase.Text = "Database";
            // 
            // cboEventServer
            // 
            this.cboEventServer.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboEventServer.Location = new System.Drawing.Point(107, 7);
            this.cboEventServer.Name = "cboEventServer";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEventServer, "Source Server");
            this.cboEventServer.Size = new System.Drawing.Size(187, 21);
            this.cboEventServer.TabIndex = 2;
            this.cboEventServer.ValueChanged += new System.EventHandler(this.cboEventServer_ValueChanged);
            // 
            // lblEventServer
            // 
            this.lblEventServer.AutoSize = true;
            this.lblEventServer.Location = new System.Drawing.Point(63, 11);
            this.lblEventServer.Name = "lblEventServer";
            this.lblEventServer.Size = new System.Drawing.Size(38, 14);
            this.lblEventServer.TabIndex = 1;
            this.lblEventServer.Text = "Server";
            // 
            // lblEventSource
            // 
            this.lblEventSource.AutoSize = true;
            this.lblEventSource.Location = new System.Drawing.Point(4, 11);
            this.lblEventSource.Name = "lblEventSource";
            this.lblEventSource.Size = new System.Drawing.Size(40, 14);
            this.lblEventSource.TabIndex = 0;
            this.lblEventSource.Text = "Source";
            // 
            // gbBackupPeriod
            // 
            this.gbBackupPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbBackupPeriod.Controls.Add(this.chkInclude);
            this.gbBackupPeriod.Controls.Add(this.rbAllEvents);
            this.gbBackupPeriod.Controls.Add(this.dtePrior);
            this.gbBackupPeriod.Controls.Add(this.rbPriorTo);
            this.gbBackupPeriod.Location = new System.Drawing.Point(2, 156);
            this.gbBackupPeriod.Name = "gbBackupPeriod";
            this.gbBackupPeriod.Size = new System.Drawing.Size(657, 79);
            this.gbBackupPeriod.TabIndex = 0;
            this.gbBackupPeriod.Text = "Backup Period";
            this.gbBackupPeriod.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // chkInclude
            // 
            this.chkInclude.AutoSize = true;
            this.chkInclude.Location = new System.Drawing.Point(439, 35);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(149, 17);
            this.chkInclude.TabIndex = 3;
            this.chkInclude.Text = "Include Photos in Archive";
            // 
            // rbAllEvents
            // 
            this.rbAllEvents.AutoSize = true;
            this.rbAllEvents.Location = new System.Drawing.Point(298, 35);
            this.rbAllEvents.Name = "rbAllEvents";
            this.fieldSecurityComponent.SetSecurityKey(this.rbAllEvents, "Option All Events");
            this.rbAllEvents.Size = new System.Drawing.Size(72, 17);
            this.rbAllEvents.TabIndex = 2;
            this.rbAllEvents.Text = "All Events";
            this.rbAllEvents.UseVisualStyleBackColor = true;
            this.rbAllEvents.CheckedChanged += new System.EventHandler(this.rbAllEvents_CheckedChanged);
            // 
            // dtePrior
            // 
            this.dtePrior.Location = new System.Drawing.Point(77, 33);
            this.dtePrior.Name = "dtePrior";
            this.dtePrior.PromptChar = ' ';
            this.dtePrior.Size = new System.Drawing.Size(190, 21);
            this.dtePrior.TabIndex = 1;
            // 
            // rbPriorTo
            // 
            this.rbPriorTo.AutoSize = true;
            this.rbPriorTo.Checked = true;
            this.rbPriorTo.Cursor = System.Windows.Forms.Cursors.Default;
            this.rbPriorTo.Location = new System.Drawing.Point(9, 34);
            this.rbPriorTo.Name = "rbPriorTo";
            this.fieldSecurityComponent.SetSecurityKey(this.rbPriorTo, "Option Prior To");
            this.rbPriorTo.Size = new System.Drawing.Size(62, 17);
            this.rbPriorTo.TabIndex = 0;
            this.rbPriorTo.TabStop = true;
            this.rbPriorTo.Text = "Prior To";
            this.rbPriorTo.UseVisualStyleBackColor = true;
            // 
            // ManualArchiveView_Fill_Panel
            // 
            this.ManualArchiveView_Fill_Panel.Controls.Add(this.gbProgress);
            this.ManualArchiveView_Fill_Panel.Controls.Add(this.sbMain);
            this.ManualArchiveView_Fill_Panel.Controls.Add(this.tcMain);
            this.ManualArchiveView_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ManualArchiveView_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ManualArchiveView_Fill_Panel.Location = new System.Drawing.Point(0, 87);
            this.ManualArchiveView_Fill_Panel.Name = "ManualArchiveView_Fill_Panel";
            this.ManualArchiveView_Fill_Panel.Size = new System.Drawing.Size(670, 435);
            this.ManualArchiveView_Fill_Panel.TabIndex = 0;
            // 
            // gbProgress
            // 
            this.gbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbProgress.Controls.Add(this.ultraPanel1);
            this.gbProgress.Controls.Add(this.lblArchivingRestoring);
            this.gbProgress.Controls.Add(this.pbMain);
            this.gbProgress.Location = new System.Drawing.Point(8, 265);
            this.gbProgress.Name = "gbProgress";
            this.gbProgress.Size = new System.Drawing.Size(659, 141);
            this.gbProgress.TabIndex = 3;
            this.gbProgress.Text = "Progress";
            this.gbProgress.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            this.ultraPanel1.Appearance = appearance13;
            this.ultraPanel1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.lblDestDatabaseDatabasename);
            this.ultraPanel1.ClientArea.Controls.Add(this.lblDestinationServerServername);
            this.ultraPanel1.ClientArea.Controls.Add(this.lblSourceDatabaseDatabasename);
            this.ultraPanel1.ClientArea.Controls.Add(this.lblSourceServerServerName);
            this.ultraPanel1.ClientArea.Controls.Add(this.lblConfiguration);
            this.ultraPanel1.ClientArea.Controls.Add(this.lblTypeofActionArchive);
            this.ultraPanel1.Location = new System.Drawing.Point(7, 47);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(643, 60);
            this.ultraPanel1.TabIndex = 3;
            // 
            // lblDestDatabaseDatabasename
            // 
            this.lblDestDatabaseDatabasename.Location = new System.Drawing.Point(386, 34);
            this.lblDestDatabaseDatabasename.Name = "lblDestDatabaseDatabasename";
            this.lblDestDatabaseDatabasename.Size = new System.Drawing.Size(250, 14);
            this.lblDestDatabaseDatabasename.TabIndex = 6;
            // 
            // lblDestinationServerServername
            // 
            this.lblDestinationServerServername.Location = new System.Drawing.Point(386, 13);
            this.lblDestinationServerServername.Name = "lblDestinationServerServername";
            this.lblDestinationServerServername.Size = new System.Drawing.Size(250, 14);
            this.lblDestinationServerServername.TabIndex = 5;
            // 
            // lblSourceDatabaseDatabasename
            // 
            this.lblSourceDatabaseDatabasename.Location = new System.Drawing.Point(150, 34);
            this.lblSourceDatabaseDatabasename.Name = "lblSourceDatabaseDatabasename";
            this.lblSourceDatabaseDatabasename.Size = new System.Drawing.Size(230, 14);
            this.lblSourceDatabaseDatabasename.TabIndex = 4;
            // 
            // lblSourceServerServerName
            // 
            this.lblSourceServerServerName.Location = new System.Drawing.Point(150, 13);
            this.lblSourceServerServerName.Name = "lblSourceServerServerName";
            this.lblSourceServerServerName.Size = new System.Drawing.Size(230, 14);
            this.lblSourceServerServerName.TabIndex = 3;
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.Location = new System.Drawing.Point(14, 34);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(130, 14);
            this.lblConfiguration.TabIndex = 2;
            // 
            // lblTypeofActionArchive
            // 
            this.lblTypeofActionArchive.Location = new System.Drawing.Point(14, 13);
            this.lblTypeofActionArchive.Name = "lblTypeofActionArchive";
            this.lblTypeofActionArchive.Size = new System.Drawing.Size(130, 14);
            this.lblTypeofActionArchive.TabIndex = 1;
            // 
            // lblArchivingRestoring
            // 
            this.lblArchivingRestoring.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance14.BackColor = System.Drawing.Color.White;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            appearance14.TextVAlignAsString = "Middle";
            this.lblArchivingRestoring.Appearance = appearance14;
            this.lblArchivingRestoring.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.lblArchivingRestoring.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArchivingRestoring.Location = new System.Drawing.Point(7, 113);
            this.lblArchivingRestoring.Name = "lblArchivingRestoring";
            this.lblArchivingRestoring.Size = new System.Drawing.Size(643, 22);
            this.lblArchivingRestoring.TabIndex = 2;
            this.lblArchivingRestoring.Text = "Archiving please wait ...";
            this.lblArchivingRestoring.Visible = false;
            // 
            // pbMain
            // 
            this.pbMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbMain.Location = new System.Drawing.Point(6, 18);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(644, 23);
            this.pbMain.Step = 14;
            this.pbMain.TabIndex = 0;
            this.pbMain.Text = "[Formatted]";
            // 
            // sbMain
            // 
            this.sbMain.Appearances.Add(appearance17);
            this.sbMain.Appearances.Add(appearance18);
            this.sbMain.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.sbMain.Location = new System.Drawing.Point(0, 412);
            this.sbMain.Name = "sbMain";
            ultraStatusPanel1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Inset;
            ultraStatusPanel1.Text = "Server:";
            ultraStatusPanel1.Width = 350;
            ultraStatusPanel2.BorderStyle = Infragistics.Win.UIElementBorderStyle.Inset;
            ultraStatusPanel2.Text = "Database:";
            ultraStatusPanel2.Width = 350;
            this.sbMain.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2});
            this.sbMain.Size = new System.Drawing.Size(670, 23);
            this.sbMain.TabIndex = 2;
            this.sbMain.Text = "ultraStatusBar1";
            // 
            // tcMain
            // 
            this.tcMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcMain.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tcMain.Controls.Add(this.tpConfiguration);
            this.tcMain.Controls.Add(this.tpEvents);
            this.tcMain.Location = new System.Drawing.Point(3, 3);
            this.tcMain.Name = "tcMain";
            this.tcMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tcMain.Size = new System.Drawing.Size(664, 256);
            this.tcMain.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.WindowsXPCommand;
            this.tcMain.TabIndex = 0;
            ultraTab1.TabPage = this.tpConfiguration;
            ultraTab1.Text = "Configuration";
            ultraTab2.TabPage = this.tpEvents;
            ultraTab2.Text = "Events";
            this.tcMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.tcMain.TabIndexChanged += new System.EventHandler(this.tcMain_TabIndexChanged);
            this.tcMain.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.TcMain_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(662, 235);
            // 
            // _ManualArchiveView_Toolbars_Dock_Area_Left
            // 
            this._ManualArchiveView_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManualArchiveView_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._ManualArchiveView_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ManualArchiveView_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManualArchiveView_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 87);
            this._ManualArchiveView_Toolbars_Dock_Area_Left.Name = "_ManualArchiveView_Toolbars_Dock_Area_Left";
            this._ManualArchiveView_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 435);
            this._ManualArchiveView_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbMgr;
            // 
            // tbMgr
            // 
            this.tbMgr.DesignerFlags = 1;
            this.tbMgr.DockWithinContainer = this;
            this.tbMgr.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.tbMgr.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.tbMgr.ShowQuickCustomizeButton = false;
            this.tbMgr.ShowToolTips = false;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
            ultraToolbar1.Text = "tbMain";
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            stateButtonTool1.Checked = true;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2});
            ultraToolbar2.Text = "UltraToolbar1";
            this.tbMgr.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
            this.tbMgr.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.tbMgr.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.tbMgr.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.tbMgr.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
            this.tbMgr.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance15.Image = global::VelriRex.ManualArchive.Properties.Resources.Archive1;
            tbMgrButtonTool.SharedPropsInternal.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = ((object)(resources.GetObject("appearance6.Image")));
            tbMgrButtonTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            tbMgrButtonTool.SharedPropsInternal.Caption = "Archive Data";
            tbMgrButtonTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance21.Image = global::VelriRex.ManualArchive.Properties.Resources.Close;
            tbMgrButtonTool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = global::VelriRex.ManualArchive.Properties.Resources.Close;
            tbMgrButtonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            tbMgrButtonTool1.SharedPropsInternal.Caption = "Close";
            tbMgrButtonTool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            tbMgrStateButtonTool.Checked = true;
            tbMgrStateButtonTool.OptionSetKey = "Archive";
            tbMgrStateButtonTool.SharedPropsInternal.Caption = "Archive";
            tbMgrStateButtonTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            tbMgrStateButtonTool1.OptionSetKey = "Restore";
            tbMgrStateButtonTool1.SharedPropsInternal.Caption = "Restore";
            tbMgrStateButtonTool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            this.tbMgr.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tbMgrButtonTool,
            tbMgrButtonTool1,
            tbMgrStateButtonTool,
            tbMgrStateButtonTool1});
            this.tbMgr.UseLargeImagesOnToolbar = true;
            this.tbMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbMgr_ToolClick);
            // 
            // _ManualArchiveView_Toolbars_Dock_Area_Right
            // 
            this._ManualArchiveView_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManualArchiveView_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._ManualArchiveView_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ManualArchiveView_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManualArchiveView_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(670, 87);
            this._ManualArchiveView_Toolbars_Dock_Area_Right.Name = "_ManualArchiveView_Toolbars_Dock_Area_Right";
            this._ManualArchiveView_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 435);
            this._ManualArchiveView_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbMgr;
            // 
            // _ManualArchiveView_Toolbars_Dock_Area_Top
            // 
            this._ManualArchiveView_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManualArchiveView_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._ManualArchiveView_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ManualArchiveView_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManualArchiveView_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ManualArchiveView_Toolbars_Dock_Area_Top.Name = "_ManualArchiveView_Toolbars_Dock_Area_Top";
            this._ManualArchiveView_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(670, 87);
            this._ManualArchiveView_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbMgr;
            // 
            // _ManualArchiveView_Toolbars_Dock_Area_Bottom
            // 
            this._ManualArchiveView_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManualArchiveView_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._ManualArchiveView_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ManualArchiveView_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManualArchiveView_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 522);
            this._ManualArchiveView_Toolbars_Dock_Area_Bottom.Name = "_ManualArchiveView_Toolbars_Dock_Area_Bottom";
            this._ManualArchiveView_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(670, 0);
            this._ManualArchiveView_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbMgr;
            // 
            // fieldSecurityComponent
            // 
            this.fieldSecurityComponent.AddingNew = false;
            this.fieldSecurityComponent.ScreenKey = "";
            // 
            // ManualArchiveView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 522);
            this.Controls.Add(this.ManualArchiveView_Fill_Panel);
            this.Controls.Add(this._ManualArchiveView_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ManualArchiveView_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ManualArchiveView_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._ManualArchiveView_Toolbars_Dock_Area_Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ManualArchiveView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Archive Configuration and Events";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManualArchiveView_FormClosing);
            this.Load += new System.EventHandler(this.ManualArchiveView_Load);
            this.tpConfiguration.ResumeLayout(false);
            this.tpConfiguration.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScriptingData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBelmeTro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDVRConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPersonnelRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOperators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeSchedules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHardware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPartitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFacilityCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeFormats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertResponses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAccessGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAll)).EndInit();
            this.tpEvents.ResumeLayout(false);
            this.tpEvents.PerformLayout();
            this.pnlPartition.ResumeLayout(false);
            this.pnlPartition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAltSource)).EndInit();
            this.pnlAltDestSource.ResumeLayout(false);
            this.pnlAltDestSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAltEventDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAltEventServer)).EndInit();
            this.pnlEventSource.ResumeLayout(false);
            this.pnlEventSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackupPeriod)).EndInit();
            this.gbBackupPeriod.ResumeLayout(false);
            this.gbBackupPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtePrior)).EndInit();
            this.ManualArchiveView_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbProgress)).EndInit();
            this.gbProgress.ResumeLayout(false);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbMgr)).EndInit();
            this.ResumeLayout(false);

        }
    #endregion

    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbMgr;

    private System.Windows.Forms.Panel ManualArchiveView_Fill_Panel;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ManualArchiveView_Toolbars_Dock_Area_Left;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ManualArchiveView_Toolbars_Dock_Area_Right;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ManualArchiveView_Toolbars_Dock_Area_Top;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ManualArchiveView_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tcMain;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpConfiguration;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpEvents;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbMain;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkScriptingData;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBelmeTro;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDVRConfiguration;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPersonnelRecords;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSystemSettings;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkMaps;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkOperators;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkTimeSchedules;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkHardware;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPartitions;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFacilityCodes;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBadgeFormats;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAlertResponses;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAccessGroups;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAll;
        private Infragistics.Win.Misc.UltraGroupBox gbBackupPeriod;
        private System.Windows.Forms.Panel pnlEventSource;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboEventDatabase;
        private Infragistics.Win.Misc.UltraLabel lblEventDatabase;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboEventServer;
        private Infragistics.Win.Misc.UltraLabel lblEventServer;
        private Infragistics.Win.Misc.UltraLabel lblEventSource;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkInclude;
        private System.Windows.Forms.RadioButton rbAllEvents;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtePrior;
        private System.Windows.Forms.RadioButton rbPriorTo;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboDatabase;
        private Infragistics.Win.Misc.UltraLabel lblDatabase;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboServer;
        private Infragistics.Win.Misc.UltraLabel lblServer;
        private Infragistics.Win.Misc.UltraLabel lblSourceDest;
        private Infragistics.Win.Misc.UltraGroupBox gbProgress;
        private Infragistics.Win.Misc.UltraLabel lblArchivingRestoring;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar pbMain;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.Misc.UltraLabel lblDestDatabaseDatabasename;
        private Infragistics.Win.Misc.UltraLabel lblDestinationServerServername;
        private Infragistics.Win.Misc.UltraLabel lblSourceDatabaseDatabasename;
        private Infragistics.Win.Misc.UltraLabel lblSourceServerServerName;
        private Infragistics.Win.Misc.UltraLabel lblConfiguration;
        private Infragistics.Win.Misc.UltraLabel lblTypeofActionArchive;
        private VelriRex.Plugin.Common.FieldSecurityComponent fieldSecurityComponent;
        private System.Windows.Forms.Panel pnlAltDestSource;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboAltEventDatabase;
        private Infragistics.Win.Misc.UltraLabel lblAltDatabase;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboAltEventServer;
        private Infragistics.Win.Misc.UltraLabel lblAltSource;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAltSource;
        private System.Windows.Forms.Panel pnlPartition;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboPartition;
        private Infragistics.Win.Misc.UltraLabel lblPartition;
    }
}
