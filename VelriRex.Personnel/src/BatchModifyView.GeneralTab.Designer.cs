namespace VelriRex.Personnel
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using VelriRex.BL.ClientDataHandler;

    using VelriRex.KnownObjects;
    using VelriRex.Languages;
    using VelriRex.Plugin.Common;
    using VelriRex.Plugin.Interface;
    using VelriRex.Plugin.ControlLibrary;
    using VelriRex.Logging;

    using Infragistics.Win.Misc;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinTabControl;

    public partial class BatchModifyView : System.Windows.Forms.Form
    {
        private void InitializeComponentPart2()
        {
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesUserField12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserField12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboSelectBatchCriteria)).BeginInit();
            this.gboSelectBatchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBadgeTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBadgeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendBadgesToPanels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboHowToHandle)).BeginInit();
            this.gboHowToHandle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcBatchModify)).BeginInit();
            this.tcBatchModify.SuspendLayout();
            this.SuspendLayout();
            //
            //tpGeneral
            //
            this.tpGeneral.AutoScroll = true;
            this.tpGeneral.Controls.Add(this.tlpGeneral);
            this.tpGeneral.Location = new System.Drawing.Point(1, 23);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(761, 729);

            this.tlpGeneral.ColumnCount = 4;
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 272F));
            this.tlpGeneral.Controls.Add(this.cboPartition, 2, 28);
            this.tlpGeneral.Controls.Add(this.chkYesPartition, 1, 28);
            this.tlpGeneral.Controls.Add(this.lblPartition, 0, 28);
            this.tlpGeneral.Controls.Add(this.lblSiteNo, 0, 27);
            this.tlpGeneral.Controls.Add(this.lblPINCode, 0, 5);
            this.tlpGeneral.Controls.Add(this.btnItem1, 0, 0);
            this.tlpGeneral.Controls.Add(this.btnInclude1, 1, 0);
            this.tlpGeneral.Controls.Add(this.btnValueToBeSet1, 2, 0);
            this.tlpGeneral.Controls.Add(this.btnBatchCriteria1, 3, 0);
            this.tlpGeneral.Controls.Add(this.lblFacility, 0, 1);
            this.tlpGeneral.Controls.Add(this.chkYesFacility, 1, 1);
            this.tlpGeneral.Controls.Add(this.seFacility, 2, 1);
            this.tlpGeneral.Controls.Add(this.cboCritFacility, 3, 1);
            this.tlpGeneral.Controls.Add(this.lblLastName, 0, 2);
            this.tlpGeneral.Controls.Add(this.chkYesLastName, 1, 2);
            this.tlpGeneral.Controls.Add(this.txtLastName, 2, 2);
            this.tlpGeneral.Controls.Add(this.lblFirstName, 0, 3);
            this.tlpGeneral.Controls.Add(this.chkYesFirstName, 1, 3);
            this.tlpGeneral.Controls.Add(this.txtFirstName, 2, 3);
            this.tlpGeneral.Controls.Add(this.chkYesPINCode, 1, 5);
            this.tlpGeneral.Controls.Add(this.txtPINCode, 2, 5);
            this.tlpGeneral.Controls.Add(this.lblReissue, 0, 6);
            this.tlpGeneral.Controls.Add(this.chkYesReissue, 1, 6);
            this.tlpGeneral.Controls.Add(this.seReissue, 2, 6);
            this.tlpGeneral.Controls.Add(this.lblEnabled, 0, 7);
            this.tlpGeneral.Controls.Add(this.chkYesEnabled, 1, 7);
            this.tlpGeneral.Controls.Add(this.chkEnabled, 2, 7);
            this.tlpGeneral.Controls.Add(this.lblTrack, 0, 8);
            this.tlpGeneral.Controls.Add(this.chkYesTrack, 1, 8);
            this.tlpGeneral.Controls.Add(this.chkTrack, 2, 8);
            this.tlpGeneral.Controls.Add(this.lblStayOnPanel, 0, 9);
            this.tlpGeneral.Controls.Add(this.chkYesStayOnPanel, 1, 9);
            this.tlpGeneral.Controls.Add(this.chkStayOnPanel, 2, 9);
            this.tlpGeneral.Controls.Add(this.cboCritEnabled, 3, 7);
            this.tlpGeneral.Controls.Add(this.cboCritTrack, 3, 8);
            this.tlpGeneral.Controls.Add(this.cboCritStayOnPanel, 3, 9);
            this.tlpGeneral.Controls.Add(this.lblInitialDownload, 0, 10);
            this.tlpGeneral.Controls.Add(this.chkYesInitialDownload, 1, 10);
            this.tlpGeneral.Controls.Add(this.chkInitialDownload, 2, 10);
            this.tlpGeneral.Controls.Add(this.lblEscorted, 0, 11);
            this.tlpGeneral.Controls.Add(this.chkYesEscorted, 1, 11);
            this.tlpGeneral.Controls.Add(this.chkEscorted, 2, 11);
            this.tlpGeneral.Controls.Add(this.lblHolidayCalendar, 0, 13);
            this.tlpGeneral.Controls.Add(this.chkYesHolidayCalendar, 1, 13);
            this.tlpGeneral.Controls.Add(this.cboHolidayCalendar, 2, 13);
            this.tlpGeneral.Controls.Add(this.cboCritHolidayCalendar, 3, 13);
            this.tlpGeneral.Controls.Add(this.lblEmbossedID, 0, 21);
            this.tlpGeneral.Controls.Add(this.lblAccessTime, 0, 14);
            this.tlpGeneral.Controls.Add(this.lblBadgeUseLimit, 0, 15);
            this.tlpGeneral.Controls.Add(this.lblVehicleTag, 0, 16);
            this.tlpGeneral.Controls.Add(this.lblActivationDate, 0, 19);
            this.tlpGeneral.Controls.Add(this.lblExpirationDate, 0, 20);
            this.tlpGeneral.Controls.Add(this.chkYesAccessTime, 1, 14);
            this.tlpGeneral.Controls.Add(this.chkYesBadgeUseLimit, 1, 15);
            this.tlpGeneral.Controls.Add(this.chkYesVehicleTag, 1, 16);
            this.tlpGeneral.Controls.Add(this.chkYesActivationDate, 1, 19);
            this.tlpGeneral.Controls.Add(this.chkYesExpirationDate, 1, 20);
            this.tlpGeneral.Controls.Add(this.chkYesEmbossedID, 1, 21);
            this.tlpGeneral.Controls.Add(this.seAccessTime, 2, 14);
            this.tlpGeneral.Controls.Add(this.seBadgeUseLimit, 2, 15);
            this.tlpGeneral.Controls.Add(this.chkVehicleTag, 2, 16);
            this.tlpGeneral.Controls.Add(this.cboCritVehicleTag, 3, 16);
            this.tlpGeneral.Controls.Add(this.deActivationDate, 2, 19);
            this.tlpGeneral.Controls.Add(this.deCritActivationDate, 3, 19);
            this.tlpGeneral.Controls.Add(this.deExpirationDate, 2, 20);
            this.tlpGeneral.Controls.Add(this.deCritExpirationDate, 3, 20);
            this.tlpGeneral.Controls.Add(this.txtEmbossedID, 2, 21);
            this.tlpGeneral.Controls.Add(this.lblMiddleName, 0, 4);
            this.tlpGeneral.Controls.Add(this.chkYesMiddleName, 1, 4);
            this.tlpGeneral.Controls.Add(this.txtMiddleName, 2, 4);
            this.tlpGeneral.Controls.Add(this.lblFirstInControl, 0, 12);
            this.tlpGeneral.Controls.Add(this.chkYesFirstInControl, 1, 12);
            this.tlpGeneral.Controls.Add(this.chkFirstInControl, 2, 12);
            this.tlpGeneral.Controls.Add(this.lblSupervisorFlag, 0, 17);
            this.tlpGeneral.Controls.Add(this.chkYesSupervisorFlag, 1, 17);
            this.tlpGeneral.Controls.Add(this.chkSupervisorFlag, 2, 17);
            this.tlpGeneral.Controls.Add(this.lblAgencyCode, 0, 22);
            this.tlpGeneral.Controls.Add(this.chkYesAgencyCode, 1, 22);
            this.tlpGeneral.Controls.Add(this.txtAgencyCode, 2, 22);
            this.tlpGeneral.Controls.Add(this.lblCredentialSeries, 0, 23);
            this.tlpGeneral.Controls.Add(this.chkYesCredentialSeries, 1, 23);
            this.tlpGeneral.Controls.Add(this.seCredentialSeries, 2, 23);
            this.tlpGeneral.Controls.Add(this.lblPersOrg, 0, 24);
            this.tlpGeneral.Controls.Add(this.chkYesPersOrg, 1, 24);
            this.tlpGeneral.Controls.Add(this.cboPersOrg, 2, 24);
            this.tlpGeneral.Controls.Add(this.lblOrgCategory, 0, 25);
            this.tlpGeneral.Controls.Add(this.lblOrgId, 0, 26);
            this.tlpGeneral.Controls.Add(this.chkYesOrgCategory, 1, 25);
            this.tlpGeneral.Controls.Add(this.chkYesOrgId, 1, 26);
            this.tlpGeneral.Controls.Add(this.cboOrgCategory, 2, 25);
            this.tlpGeneral.Controls.Add(this.txtOrgId, 2, 26);
            this.tlpGeneral.Controls.Add(this.chkYesSiteNo, 1, 27);
            this.tlpGeneral.Controls.Add(this.txtSiteNo, 2, 27);
            this.tlpGeneral.Controls.Add(this.lblExcludeFromPrivacyMode, 0, 18);
            this.tlpGeneral.Controls.Add(this.chkYesExcludeFromPrivacyMode, 1, 18);
            this.tlpGeneral.Controls.Add(this.chkExcludeFromPrivacyMode, 2, 18);
            this.tlpGeneral.Controls.Add(this.lblPartitionInfo, 3, 28);
            this.tlpGeneral.Location = new System.Drawing.Point(3, 4);
            this.tlpGeneral.Name = "tlpGeneral";
            this.tlpGeneral.RowCount = 29;
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpGeneral.Size = new System.Drawing.Size(740, 722);
            this.tlpGeneral.TabIndex = 0;
            //
            //cboPartition
            //
            this.cboPartition.CustomPartitioning = false;
            this.cboPartition.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPartition.DtLookup = null;
            this.cboPartition.IncCount = false;
            this.cboPartition.Location = new System.Drawing.Point(243, 698);
            this.cboPartition.LookUpQuery = null;
            this.cboPartition.Name = "cboPartition";
            this.cboPartition.NoCaching = false;
            this.cboPartition.PageSize = 10;
            this.cboPartition.ParamList = null;
            this.cboPartition.ParamWhereString = null;
            this.cboPartition.SetInLoading = null;
            this.cboPartition.Size = new System.Drawing.Size(229, 21);
            this.cboPartition.TabIndex = 76;
            this.cboPartition.SelectionChanged += new System.EventHandler(this.cboPartition_SelectionChanged);
            //
            //chkYesPartition
            //
            this.chkYesPartition.Location = new System.Drawing.Point(183, 698);
            this.chkYesPartition.Name = "chkYesPartition";
            this.chkYesPartition.Size = new System.Drawing.Size(54, 18);
            this.chkYesPartition.TabIndex = 75;
            this.chkYesPartition.Text = "Yes";
            this.chkYesPartition.CheckedChanged += new System.EventHandler(this.chkYesPartition_CheckedChanged);
            //
            //lblPartition
            //
            this.lblPartition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPartition.AutoSize = true;
            this.lblPartition.Location = new System.Drawing.Point(3, 701);
            this.lblPartition.Name = "lblPartition";
            this.lblPartition.Size = new System.Drawing.Size(46, 14);
            this.lblPartition.TabIndex = 74;
            this.lblPartition.Text = "Partition";
            //
            //lblSiteNo
            //
            this.lblSiteNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSiteNo.AutoSize = true;
            this.lblSiteNo.Location = new System.Drawing.Point(3, 676);
            this.lblSiteNo.Name = "lblSiteNo";
            this.lblSiteNo.Size = new System.Drawing.Size(44, 14);
            this.lblSiteNo.TabIndex = 71;
            this.lblSiteNo.Text = "Site No.";
            //
            //lblPINCode
            //
            this.lblPINCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPINCode.AutoSize = true;
            this.lblPINCode.Location = new System.Drawing.Point(3, 130);
            this.lblPINCode.Name = "lblPINCode";
            this.lblPINCode.Size = new System.Drawing.Size(53, 14);
            this.lblPINCode.TabIndex = 46;
            this.lblPINCode.Text = "PIN Code";
            //
            //btnItem1
            //
            this.btnItem1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnItem1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnItem1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItem1.Location = new System.Drawing.Point(3, 3);
            this.btnItem1.Name = "btnItem1";
            this.btnItem1.ShowFocusRect = false;
            this.btnItem1.ShowOutline = false;
            this.btnItem1.Size = new System.Drawing.Size(174, 19);
            this.btnItem1.TabIndex = 42;
            this.btnItem1.Text = "Item";
            this.btnItem1.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnItem1.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            //
            //btnInclude1
            //
            this.btnInclude1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInclude1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInclude1.Location = new System.Drawing.Point(183, 3);
            this.btnInclude1.Name = "btnInclude1";
            this.btnInclude1.ShowFocusRect = false;
            this.btnInclude1.ShowOutline = false;
            this.btnInclude1.Size = new System.Drawing.Size(54, 19);
            this.btnInclude1.TabIndex = 60;
            this.btnInclude1.Text = "Include ?";
            this.btnInclude1.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude1.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude1.Click += new System.EventHandler(this.btnInclude_Click);
            //
            //btnValueToBeSet1
            //
            this.btnValueToBeSet1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnValueToBeSet1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnValueToBeSet1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValueToBeSet1.Location = new System.Drawing.Point(243, 3);
            this.btnValueToBeSet1.Name = "btnValueToBeSet1";
            this.btnValueToBeSet1.ShowFocusRect = false;
            this.btnValueToBeSet1.ShowOutline = false;
            this.btnValueToBeSet1.Size = new System.Drawing.Size(244, 19);
            this.btnValueToBeSet1.TabIndex = 61;
            this.btnValueToBeSet1.Text = "Value To Be Set";
            this.btnValueToBeSet1.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnValueToBeSet1.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            //
            //btnBatchCriteria1
            //
            this.btnBatchCriteria1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnBatchCriteria1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBatchCriteria1.Location = new System.Drawing.Point(493, 3);
            this.btnBatchCriteria1.Name = "btnBatchCriteria1";
            this.btnBatchCriteria1.ShowFocusRect = false;
            this.btnBatchCriteria1.ShowOutline = false;
            this.btnBatchCriteria1.Size = new System.Drawing.Size(243, 19);
            this.btnBatchCriteria1.TabIndex = 62;
            this.btnBatchCriteria1.Text = "Batch Criteria";
            this.btnBatchCriteria1.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnBatchCriteria1.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            //
            //lblFacility
            //
            this.lblFacility.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance4.TextHAlignAsString = "Left";
            appearance4.TextVAlignAsString = "Middle";
            this.lblFacility.Appearance = appearance4;
            this.lblFacility.AutoSize = true;
            this.lblFacility.Location = new System.Drawing.Point(3, 30);
            this.lblFacility.Name = "lblFacility";
            this.lblFacility.Size = new System.Drawing.Size(40, 14);
            this.lblFacility.TabIndex = 43;
            this.lblFacility.Text = "Facility";
            //
            //chkYesFacility
            //
            this.chkYesFacility.Location = new System.Drawing.Point(183, 28);
            this.chkYesFacility.Name = "chkYesFacility";
            this.chkYesFacility.Size = new System.Drawing.Size(54, 19);
            this.chkYesFacility.TabIndex = 0;
            this.chkYesFacility.Text = "Yes";
            //
            //seFacility
            //
            this.seFacility.Location = new System.Drawing.Point(243, 28);
            this.seFacility.MaxValue = 10;
            this.seFacility.MinValue = 0;
            this.seFacility.Name = "seFacility";
            this.seFacility.PromptChar = ' ';
            this.seFacility.Size = new System.Drawing.Size(64, 21);
            this.seFacility.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seFacility.TabIndex = 1;
            //
            //cboCritFacility
            //
            this.cboCritFacility.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "ValueListItem0";
            valueListItem1.DisplayText = " <No Filter>";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "0";
            valueListItem3.DataValue = "ValueListItem2";
            valueListItem3.DisplayText = "1";
            valueListItem4.DataValue = "ValueListItem3";
            valueListItem4.DisplayText = "2";
            valueListItem5.DataValue = "ValueListItem4";
            valueListItem5.DisplayText = "3";
            valueListItem6.DataValue = "ValueListItem5";
            valueListItem6.DisplayText = "4";
            valueListItem7.DataValue = "ValueListItem6";
            valueListItem7.DisplayText = "5";
            valueListItem8.DataValue = "ValueListItem7";
            valueListItem8.DisplayText = "6";
            valueListItem9.DataValue = "ValueListItem8";
            valueListItem9.DisplayText = "7";
            valueListItem10.DataValue = "ValueListItem9";
            valueListItem10.DisplayText = "8";
            valueListItem11.DataValue = "ValueListItem10";
            valueListItem11.DisplayText = "9";
            valueListItem12.DataValue = "ValueListItem11";
            valueListItem12.DisplayText = "10";
            this.cboCritFacility.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12});
            this.cboCritFacility.Location = new System.Drawing.Point(493, 28);
            this.cboCritFacility.Name = "cboCritFacility";
            this.cboCritFacility.Size = new System.Drawing.Size(144, 21);
            this.cboCritFacility.TabIndex = 2;
            //
            //lblLastName
            //
            this.lblLastName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new System.Drawing.Point(3, 55);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(59, 14);
            this.lblLastName.TabIndex = 44;
            this.lblLastName.Text = "Last Name";
            //
            //chkYesLastName
            //
            this.chkYesLastName.Location = new System.Drawing.Point(183, 53);
            this.chkYesLastName.Name = "chkYesLastName";
            this.chkYesLastName.Size = new System.Drawing.Size(54, 19);
            this.chkYesLastName.TabIndex = 3;
            this.chkYesLastName.Text = "Yes";
            //
            //txtLastName
            //
            this.txtLastName.Location = new System.Drawing.Point(243, 53);
            this.txtLastName.MaxLength = 50;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(221, 21);
            this.txtLastName.TabIndex = 4;
            //
            //lblFirstName
            //
            this.lblFirstName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new System.Drawing.Point(3, 80);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(59, 14);
            this.lblFirstName.TabIndex = 45;
            this.lblFirstName.Text = "First Name";
            //
            //chkYesFirstName
            //
            this.chkYesFirstName.Location = new System.Drawing.Point(183, 78);
            this.chkYesFirstName.Name = "chkYesFirstName";
            this.chkYesFirstName.Size = new System.Drawing.Size(54, 19);
            this.chkYesFirstName.TabIndex = 5;
            this.chkYesFirstName.Text = "Yes";
            //
            //txtFirstName
            //
            this.txtFirstName.Location = new System.Drawing.Point(243, 78);
            this.txtFirstName.MaxLength = 50;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(221, 21);
            this.txtFirstName.TabIndex = 6;
            //
            //chkYesPINCode
            //
            this.chkYesPINCode.Location = new System.Drawing.Point(183, 128);
            this.chkYesPINCode.Name = "chkYesPINCode";
            this.chkYesPINCode.Size = new System.Drawing.Size(54, 19);
            this.chkYesPINCode.TabIndex = 7;
            this.chkYesPINCode.Text = "Yes";
            //
            //txtPINCode
            //
            this.txtPINCode.Location = new System.Drawing.Point(243, 128);
            this.txtPINCode.MaxLength = 9;
            this.txtPINCode.Name = "txtPINCode";
            this.txtPINCode.Size = new System.Drawing.Size(133, 21);
            this.txtPINCode.TabIndex = 8;
            this.txtPINCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPINCode_KeyDown);
            //
            //lblReissue
            //
            this.lblReissue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblReissue.AutoSize = true;
            this.lblReissue.Location = new System.Drawing.Point(3, 155);
            this.lblReissue.Name = "lblReissue";
            this.lblReissue.Size = new System.Drawing.Size(49, 14);
            this.lblReissue.TabIndex = 47;
            this.lblReissue.Text = "Re-Issue";
            //
            //chkYesReissue
            //
            this.chkYesReissue.Location = new System.Drawing.Point(183, 153);
            this.chkYesReissue.Name = "chkYesReissue";
            this.chkYesReissue.Size = new System.Drawing.Size(54, 19);
            this.chkYesReissue.TabIndex = 9;
            this.chkYesReissue.Text = "Yes";
            //
            //seReissue
            //
            this.seReissue.Location = new System.Drawing.Point(243, 153);
            this.seReissue.MaxValue = 99;
            this.seReissue.MinValue = 0;
            this.seReissue.Name = "seReissue";
            this.seReissue.PromptChar = ' ';
            this.seReissue.Size = new System.Drawing.Size(64, 21);
            this.seReissue.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seReissue.TabIndex = 10;
            //
            //lblEnabled
            //
            this.lblEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.Location = new System.Drawing.Point(3, 180);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(46, 14);
            this.lblEnabled.TabIndex = 48;
            this.lblEnabled.Text = "Enabled";
            //
            //chkYesEnabled
            //
            this.chkYesEnabled.Location = new System.Drawing.Point(183, 178);
            this.chkYesEnabled.Name = "chkYesEnabled";
            this.chkYesEnabled.Size = new System.Drawing.Size(54, 19);
            this.chkYesEnabled.TabIndex = 11;
            this.chkYesEnabled.Text = "Yes";
            //
            //chkEnabled
            //
            this.chkEnabled.Location = new System.Drawing.Point(243, 178);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(17, 19);
            this.chkEnabled.TabIndex = 12;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            //
            //lblTrack
            //
            this.lblTrack.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrack.AutoSize = true;
            this.lblTrack.Location = new System.Drawing.Point(3, 205);
            this.lblTrack.Name = "lblTrack";
            this.lblTrack.Size = new System.Drawing.Size(32, 14);
            this.lblTrack.TabIndex = 49;
            this.lblTrack.Text = "Track";
            //
            //chkYesTrack
            //
            this.chkYesTrack.Location = new System.Drawing.Point(183, 203);
            this.chkYesTrack.Name = "chkYesTrack";
            this.chkYesTrack.Size = new System.Drawing.Size(54, 19);
            this.chkYesTrack.TabIndex = 14;
            this.chkYesTrack.Text = "Yes";
            //
            //chkTrack
            //
            this.chkTrack.Location = new System.Drawing.Point(243, 203);
            this.chkTrack.Name = "chkTrack";
            this.chkTrack.Size = new System.Drawing.Size(17, 19);
            this.chkTrack.TabIndex = 15;
            //
            //lblStayOnPanel
            //
            this.lblStayOnPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStayOnPanel.AutoSize = true;
            this.lblStayOnPanel.Location = new System.Drawing.Point(3, 230);
            this.lblStayOnPanel.Name = "lblStayOnPanel";
            this.lblStayOnPanel.Size = new System.Drawing.Size(77, 14);
            this.lblStayOnPanel.TabIndex = 50;
            this.lblStayOnPanel.Text = "Stay On Panel";
            //
            //chkYesStayOnPanel
            //
            this.chkYesStayOnPanel.Location = new System.Drawing.Point(183, 228);
            this.chkYesStayOnPanel.Name = "chkYesStayOnPanel";
            this.chkYesStayOnPanel.Size = new System.Drawing.Size(54, 19);
            this.chkYesStayOnPanel.TabIndex = 17;
            this.chkYesStayOnPanel.Text = "Yes";
            //
            //chkStayOnPanel
            //
            this.chkStayOnPanel.Location = new System.Drawing.Point(243, 228);
            this.chkStayOnPanel.Name = "chkStayOnPanel";
            this.chkStayOnPanel.Size = new System.Drawing.Size(17, 19);
            this.chkStayOnPanel.TabIndex = 18;
            //
            //cboCritEnabled
            //
            this.cboCritEnabled.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCritEnabled.Location = new System.Drawing.Point(493, 178);
            this.cboCritEnabled.Name = "cboCritEnabled";
            this.cboCritEnabled.Size = new System.Drawing.Size(144, 21);
            this.cboCritEnabled.TabIndex = 13;
            //
            //cboCritTrack
            //
            this.cboCritTrack.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCritTrack.Location = new System.Drawing.Point(493, 203);
            this.cboCritTrack.Name = "cboCritTrack";
            this.cboCritTrack.Size = new System.Drawing.Size(144, 21);
            this.cboCritTrack.TabIndex = 16;
            //
            //cboCritStayOnPanel
            //
            this.cboCritStayOnPanel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCritStayOnPanel.Location = new System.Drawing.Point(493, 228);
            this.cboCritStayOnPanel.Name = "cboCritStayOnPanel";
            this.cboCritStayOnPanel.Size = new System.Drawing.Size(144, 21);
            this.cboCritStayOnPanel.TabIndex = 19;
            //
            //lblInitialDownload
            //
            this.lblInitialDownload.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInitialDownload.AutoSize = true;
            this.lblInitialDownload.Location = new System.Drawing.Point(3, 255);
            this.lblInitialDownload.Name = "lblInitialDownload";
            this.lblInitialDownload.Size = new System.Drawing.Size(84, 14);
            this.lblInitialDownload.TabIndex = 51;
            this.lblInitialDownload.Text = "Initial Download";
            //
            //chkYesInitialDownload
            //
            this.chkYesInitialDownload.Location = new System.Drawing.Point(183, 253);
            this.chkYesInitialDownload.Name = "chkYesInitialDownload";
            this.chkYesInitialDownload.Size = new System.Drawing.Size(54, 19);
            this.chkYesInitialDownload.TabIndex = 20;
            this.chkYesInitialDownload.Text = "Yes";
            //
            //chkInitialDownload
            //
            this.chkInitialDownload.Location = new System.Drawing.Point(243, 253);
            this.chkInitialDownload.Name = "chkInitialDownload";
            this.chkInitialDownload.Size = new System.Drawing.Size(17, 19);
            this.chkInitialDownload.TabIndex = 21;
            //
            //lblEscorted
            //
            this.lblEscorted.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEscorted.AutoSize = true;
            this.lblEscorted.Location = new System.Drawing.Point(3, 280);
            this.lblEscorted.Name = "lblEscorted";
            this.lblEscorted.Size = new System.Drawing.Size(49, 14);
            this.lblEscorted.TabIndex = 52;
            this.lblEscorted.Text = "Escorted";
            //
            //chkYesEscorted
            //
            this.chkYesEscorted.Location = new System.Drawing.Point(183, 278);
            this.chkYesEscorted.Name = "chkYesEscorted";
            this.chkYesEscorted.Size = new System.Drawing.Size(54, 19);
            this.chkYesEscorted.TabIndex = 22;
            this.chkYesEscorted.Text = "Yes";
            //
            //chkEscorted
            //
            this.chkEscorted.Location = new System.Drawing.Point(243, 278);
            this.chkEscorted.Name = "chkEscorted";
            this.chkEscorted.Size = new System.Drawing.Size(17, 19);
            this.chkEscorted.TabIndex = 23;
            //
            //lblHolidayCalendar
            //
            this.lblHolidayCalendar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHolidayCalendar.AutoSize = true;
            this.lblHolidayCalendar.Location = new System.Drawing.Point(3, 330);
            this.lblHolidayCalendar.Name = "lblHolidayCalendar";
            this.lblHolidayCalendar.Size = new System.Drawing.Size(91, 14);
            this.lblHolidayCalendar.TabIndex = 53;
            this.lblHolidayCalendar.Text = "Holiday Calendar";
            //
            //chkYesHolidayCalendar
            //
            this.chkYesHolidayCalendar.Location = new System.Drawing.Point(183, 328);
            this.chkYesHolidayCalendar.Name = "chkYesHolidayCalendar";
            this.chkYesHolidayCalendar.Size = new System.Drawing.Size(54, 19);
            this.chkYesHolidayCalendar.TabIndex = 24;
            this.chkYesHolidayCalendar.Text = "Yes";
            //
            //cboHolidayCalendar
            //
            this.cboHolidayCalendar.CustomPartitioning = false;
            this.cboHolidayCalendar.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboHolidayCalendar.DtLookup = null;
            this.cboHolidayCalendar.IncCount = false;
            this.cboHolidayCalendar.Location = new System.Drawing.Point(243, 328);
            this.cboHolidayCalendar.LookUpQuery = null;
            this.cboHolidayCalendar.Name = "cboHolidayCalendar";
            this.cboHolidayCalendar.NoCaching = false;
            this.cboHolidayCalendar.PageSize = 10;
            this.cboHolidayCalendar.ParamList = null;
            this.cboHolidayCalendar.ParamWhereString = null;
            this.cboHolidayCalendar.SetInLoading = null;
            this.cboHolidayCalendar.Size = new System.Drawing.Size(229, 21);
            this.cboHolidayCalendar.TabIndex = 25;
            //
            //cboCritHolidayCalendar
            //
            this.cboCritHolidayCalendar.CustomPartitioning = false;
            this.cboCritHolidayCalendar.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCritHolidayCalendar.DtLookup = null;
            this.cboCritHolidayCalendar.IncCount = false;
            this.cboCritHolidayCalendar.Location = new System.Drawing.Point(493, 328);
            this.cboCritHolidayCalendar.LookUpQuery = null;
            this.cboCritHolidayCalendar.Name = "cboCritHolidayCalendar";
            this.cboCritHolidayCalendar.NoCaching = false;
            this.cboCritHolidayCalendar.PageSize = 10;
            this.cboCritHolidayCalendar.ParamList = null;
            this.cboCritHolidayCalendar.ParamWhereString = null;
            this.cboCritHolidayCalendar.SetInLoading = null;
            this.cboCritHolidayCalendar.Size = new System.Drawing.Size(239, 21);
            this.cboCritHolidayCalendar.TabIndex = 26;
            //
            //lblEmbossedID
            //
            this.lblEmbossedID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEmbossedID.AutoSize = true;
            this.lblEmbossedID.Location = new System.Drawing.Point(3, 525);
            this.lblEmbossedID.Name = "lblEmbossedID";
            this.lblEmbossedID.Size = new System.Drawing.Size(72, 14);
            this.lblEmbossedID.TabIndex = 59;
            this.lblEmbossedID.Text = "Embossed ID";
            //
            //lblAccessTime
            //
            this.lblAccessTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessTime.AutoSize = true;
            this.lblAccessTime.Location = new System.Drawing.Point(3, 355);
            this.lblAccessTime.Name = "lblAccessTime";
            this.lblAccessTime.Size = new System.Drawing.Size(69, 14);
            this.lblAccessTime.TabIndex = 54;
            this.lblAccessTime.Text = "Access Time";
            //
            //lblBadgeUseLimit
            //
            this.lblBadgeUseLimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBadgeUseLimit.AutoSize = true;
            this.lblBadgeUseLimit.Location = new System.Drawing.Point(3, 380);
            this.lblBadgeUseLimit.Name = "lblBadgeUseLimit";
            this.lblBadgeUseLimit.Size = new System.Drawing.Size(87, 14);
            this.lblBadgeUseLimit.TabIndex = 55;
            this.lblBadgeUseLimit.Text = "Badge Use Limit";
            //
            //lblVehicleTag
            //
            this.lblVehicleTag.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVehicleTag.AutoSize = true;
            this.lblVehicleTag.Location = new System.Drawing.Point(3, 405);
            this.lblVehicleTag.Name = "lblVehicleTag";
            this.lblVehicleTag.Size = new System.Drawing.Size(64, 14);
            this.lblVehicleTag.TabIndex = 56;
            this.lblVehicleTag.Text = "Vehicle Tag";
            //
            //lblActivationDate
            //
            this.lblActivationDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActivationDate.AutoSize = true;
            this.lblActivationDate.Location = new System.Drawing.Point(3, 475);
            this.lblActivationDate.Name = "lblActivationDate";
            this.lblActivationDate.Size = new System.Drawing.Size(80, 14);
            this.lblActivationDate.TabIndex = 57;
            this.lblActivationDate.Text = "Activation Date";
            //
            //lblExpirationDate
            //
            this.lblExpirationDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExpirationDate.AutoSize = true;
            this.lblExpirationDate.Location = new System.Drawing.Point(3, 500);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(82, 14);
            this.lblExpirationDate.TabIndex = 58;
            this.lblExpirationDate.Text = "Expiration Date";
            //
            //chkYesAccessTime
            //
            this.chkYesAccessTime.Location = new System.Drawing.Point(183, 353);
            this.chkYesAccessTime.Name = "chkYesAccessTime";
            this.chkYesAccessTime.Size = new System.Drawing.Size(54, 19);
            this.chkYesAccessTime.TabIndex = 27;
            this.chkYesAccessTime.Text = "Yes";
            //
            //chkYesBadgeUseLimit
            //
            this.chkYesBadgeUseLimit.Location = new System.Drawing.Point(183, 378);
            this.chkYesBadgeUseLimit.Name = "chkYesBadgeUseLimit";
            this.chkYesBadgeUseLimit.Size = new System.Drawing.Size(54, 19);
            this.chkYesBadgeUseLimit.TabIndex = 29;
            this.chkYesBadgeUseLimit.Text = "Yes";
            //
            //chkYesVehicleTag
            //
            this.chkYesVehicleTag.Location = new System.Drawing.Point(183, 403);
            this.chkYesVehicleTag.Name = "chkYesVehicleTag";
            this.chkYesVehicleTag.Size = new System.Drawing.Size(54, 19);
            this.chkYesVehicleTag.TabIndex = 31;
            this.chkYesVehicleTag.Text = "Yes";
            //
            //chkYesActivationDate
            //
            this.chkYesActivationDate.Location = new System.Drawing.Point(183, 473);
            this.chkYesActivationDate.Name = "chkYesActivationDate";
            this.chkYesActivationDate.Size = new System.Drawing.Size(54, 19);
            this.chkYesActivationDate.TabIndex = 34;
            this.chkYesActivationDate.Text = "Yes";
            //
            //chkYesExpirationDate
            //
            this.chkYesExpirationDate.Location = new System.Drawing.Point(183, 498);
            this.chkYesExpirationDate.Name = "chkYesExpirationDate";
            this.chkYesExpirationDate.Size = new System.Drawing.Size(54, 19);
            this.chkYesExpirationDate.TabIndex = 37;
            this.chkYesExpirationDate.Text = "Yes";
            //
            //chkYesEmbossedID
            //
            this.chkYesEmbossedID.Location = new System.Drawing.Point(183, 523);
            this.chkYesEmbossedID.Name = "chkYesEmbossedID";
            this.chkYesEmbossedID.Size = new System.Drawing.Size(54, 19);
            this.chkYesEmbossedID.TabIndex = 40;
            this.chkYesEmbossedID.Text = "Yes";
            //
            //seAccessTime
            //
            this.seAccessTime.Location = new System.Drawing.Point(243, 353);
            this.seAccessTime.MaxValue = 255;
            this.seAccessTime.MinValue = 0;
            this.seAccessTime.Name = "seAccessTime";
            this.seAccessTime.PromptChar = ' ';
            this.seAccessTime.Size = new System.Drawing.Size(64, 21);
            this.seAccessTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seAccessTime.TabIndex = 28;
            //
            //seBadgeUseLimit
            //
            this.seBadgeUseLimit.Location = new System.Drawing.Point(243, 378);
            this.seBadgeUseLimit.MaxValue = 10000;
            this.seBadgeUseLimit.MinValue = 0;
            this.seBadgeUseLimit.Name = "seBadgeUseLimit";
            this.seBadgeUseLimit.PromptChar = ' ';
            this.seBadgeUseLimit.Size = new System.Drawing.Size(64, 21);
            this.seBadgeUseLimit.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seBadgeUseLimit.TabIndex = 30;
            //
            //chkVehicleTag
            //
            this.chkVehicleTag.Location = new System.Drawing.Point(243, 403);
            this.chkVehicleTag.Name = "chkVehicleTag";
            this.chkVehicleTag.Size = new System.Drawing.Size(17, 19);
            this.chkVehicleTag.TabIndex = 32;
            //
            //cboCritVehicleTag
            //
            this.cboCritVehicleTag.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCritVehicleTag.Location = new System.Drawing.Point(493, 403);
            this.cboCritVehicleTag.Name = "cboCritVehicleTag";
            this.cboCritVehicleTag.Size = new System.Drawing.Size(144, 21);
            this.cboCritVehicleTag.TabIndex = 33;
            //
            //deActivationDate
            //
            this.deActivationDate.Location = new System.Drawing.Point(243, 473);
            this.deActivationDate.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.deActivationDate.Name = "deActivationDate";
            this.deActivationDate.Size = new System.Drawing.Size(144, 21);
            this.deActivationDate.TabIndex = 35;
            this.deActivationDate.ValueChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            //
            //deCritActivationDate
            //
            this.deCritActivationDate.Location = new System.Drawing.Point(493, 473);
            this.deCritActivationDate.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.deCritActivationDate.Name = "deCritActivationDate";
            this.deCritActivationDate.Size = new System.Drawing.Size(144, 21);
            this.deCritActivationDate.TabIndex = 36;
            //
            //deExpirationDate
            //
            this.deExpirationDate.Location = new System.Drawing.Point(243, 498);
            this.deExpirationDate.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.deExpirationDate.Name = "deExpirationDate";
            this.deExpirationDate.Size = new System.Drawing.Size(144, 21);
            this.deExpirationDate.TabIndex = 38;
            this.deExpirationDate.ValueChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            //
            //deCritExpirationDate
            //
            this.deCritExpirationDate.Location = new System.Drawing.Point(493, 498);
            this.deCritExpirationDate.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.deCritExpirationDate.Name = "deCritExpirationDate";
            this.deCritExpirationDate.Size = new System.Drawing.Size(144, 21);
            this.deCritExpirationDate.TabIndex = 39;
            //
            //txtEmbossedID
            //
            this.txtEmbossedID.Location = new System.Drawing.Point(243, 523);
            this.txtEmbossedID.Name = "txtEmbossedID";
            this.txtEmbossedID.Size = new System.Drawing.Size(133, 21);
            this.txtEmbossedID.TabIndex = 41;
            //
            //lblMiddleName
            //
            this.lblMiddleName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMiddleName.AutoSize = true;
            this.lblMiddleName.Location = new System.Drawing.Point(3, 105);
            this.lblMiddleName.Name = "lblMiddleName";
            this.lblMiddleName.Size = new System.Drawing.Size(71, 14);
            this.lblMiddleName.TabIndex = 63;
            this.lblMiddleName.Text = "Middle Name";
            //
            //chkYesMiddleName
            //
            this.chkYesMiddleName.Location = new System.Drawing.Point(183, 103);
            this.chkYesMiddleName.Name = "chkYesMiddleName";
            this.chkYesMiddleName.Size = new System.Drawing.Size(54, 19);
            this.chkYesMiddleName.TabIndex = 7;
            this.chkYesMiddleName.Text = "Yes";
            //
            //txtMiddleName
            //
            this.txtMiddleName.Location = new System.Drawing.Point(243, 103);
            this.txtMiddleName.MaxLength = 30;
            this.txtMiddleName.Name = "txtMiddleName";
            this.txtMiddleName.Size = new System.Drawing.Size(221, 21);
            this.txtMiddleName.TabIndex = 8;
            //
            //lblFirstInControl
            //
            this.lblFirstInControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFirstInControl.AutoSize = true;
            this.lblFirstInControl.Location = new System.Drawing.Point(3, 305);
            this.lblFirstInControl.Name = "lblFirstInControl";
            this.lblFirstInControl.Size = new System.Drawing.Size(79, 14);
            this.lblFirstInControl.TabIndex = 64;
            this.lblFirstInControl.Text = "First-In Control";
            //
            //chkYesFirstInControl
            //
            this.chkYesFirstInControl.Location = new System.Drawing.Point(183, 303);
            this.chkYesFirstInControl.Name = "chkYesFirstInControl";
            this.chkYesFirstInControl.Size = new System.Drawing.Size(54, 19);
            this.chkYesFirstInControl.TabIndex = 24;
            this.chkYesFirstInControl.Text = "Yes";
            //
            //chkFirstInControl
            //
            this.chkFirstInControl.Location = new System.Drawing.Point(243, 303);
            this.chkFirstInControl.Name = "chkFirstInControl";
            this.chkFirstInControl.Size = new System.Drawing.Size(17, 19);
            this.chkFirstInControl.TabIndex = 25;
            //
            //lblSupervisorFlag
            //
            this.lblSupervisorFlag.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSupervisorFlag.AutoSize = true;
            this.lblSupervisorFlag.Location = new System.Drawing.Point(3, 430);
        }
    }
}
