namespace VelriRex.Personnel
{
    partial class BatchModifyView
    {
        private void InitializeComponentPart3()
        {
            #region Former IC

            this.lblSupervisorFlag.Name = "lblSupervisorFlag";
            this.lblSupervisorFlag.Size = new System.Drawing.Size(58, 14);
            this.lblSupervisorFlag.TabIndex = 65;
            this.lblSupervisorFlag.Text = "Supervisor";
            // 
            // chkYesSupervisorFlag
            // 
            this.chkYesSupervisorFlag.Location = new System.Drawing.Point(183, 428);
            this.chkYesSupervisorFlag.Name = "chkYesSupervisorFlag";
            this.chkYesSupervisorFlag.Size = new System.Drawing.Size(54, 19);
            this.chkYesSupervisorFlag.TabIndex = 33;
            this.chkYesSupervisorFlag.Text = "Yes";
            // 
            // chkSupervisorFlag
            // 
            this.chkSupervisorFlag.Location = new System.Drawing.Point(243, 428);
            this.chkSupervisorFlag.Name = "chkSupervisorFlag";
            this.chkSupervisorFlag.Size = new System.Drawing.Size(17, 19);
            this.chkSupervisorFlag.TabIndex = 34;
            // 
            // lblAgencyCode
            // 
            this.lblAgencyCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAgencyCode.AutoSize = true;
            this.lblAgencyCode.Location = new System.Drawing.Point(3, 550);
            this.lblAgencyCode.Name = "lblAgencyCode";
            this.lblAgencyCode.Size = new System.Drawing.Size(72, 14);
            this.lblAgencyCode.TabIndex = 66;
            this.lblAgencyCode.Text = "Agency Code";
            // 
            // chkYesAgencyCode
            // 
            this.chkYesAgencyCode.Location = new System.Drawing.Point(183, 548);
            this.chkYesAgencyCode.Name = "chkYesAgencyCode";
            this.chkYesAgencyCode.Size = new System.Drawing.Size(54, 19);
            this.chkYesAgencyCode.TabIndex = 42;
            this.chkYesAgencyCode.Text = "Yes";
            // 
            // txtAgencyCode
            // 
            this.txtAgencyCode.Location = new System.Drawing.Point(243, 548);
            this.txtAgencyCode.Name = "txtAgencyCode";
            this.txtAgencyCode.Size = new System.Drawing.Size(133, 21);
            this.txtAgencyCode.TabIndex = 43;
            this.txtAgencyCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAgencyCode_KeyDown);
            // 
            // lblCredentialSeries
            // 
            this.lblCredentialSeries.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCredentialSeries.AutoSize = true;
            this.lblCredentialSeries.Location = new System.Drawing.Point(3, 575);
            this.lblCredentialSeries.Name = "lblCredentialSeries";
            this.lblCredentialSeries.Size = new System.Drawing.Size(91, 14);
            this.lblCredentialSeries.TabIndex = 67;
            this.lblCredentialSeries.Text = "Credential Series";
            // 
            // chkYesCredentialSeries
            // 
            this.chkYesCredentialSeries.Location = new System.Drawing.Point(183, 573);
            this.chkYesCredentialSeries.Name = "chkYesCredentialSeries";
            this.chkYesCredentialSeries.Size = new System.Drawing.Size(54, 19);
            this.chkYesCredentialSeries.TabIndex = 44;
            this.chkYesCredentialSeries.Text = "Yes";
            // 
            // seCredentialSeries
            // 
            this.seCredentialSeries.Location = new System.Drawing.Point(243, 573);
            this.seCredentialSeries.MaxValue = ((object)(9));
            this.seCredentialSeries.MinValue = ((object)(0));
            this.seCredentialSeries.Name = "seCredentialSeries";
            this.seCredentialSeries.PromptChar = ' ';
            this.seCredentialSeries.Size = new System.Drawing.Size(64, 21);
            this.seCredentialSeries.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seCredentialSeries.TabIndex = 45;
            // 
            // lblPersOrg
            // 
            this.lblPersOrg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPersOrg.AutoSize = true;
            this.lblPersOrg.Location = new System.Drawing.Point(3, 600);
            this.lblPersOrg.Name = "lblPersOrg";
            this.lblPersOrg.Size = new System.Drawing.Size(49, 14);
            this.lblPersOrg.TabIndex = 68;
            this.lblPersOrg.Text = "Pers/Org";
            // 
            // chkYesPersOrg
            // 
            this.chkYesPersOrg.Location = new System.Drawing.Point(183, 598);
            this.chkYesPersOrg.Name = "chkYesPersOrg";
            this.chkYesPersOrg.Size = new System.Drawing.Size(54, 19);
            this.chkYesPersOrg.TabIndex = 46;
            this.chkYesPersOrg.Text = "Yes";
            // 
            // cboPersOrg
            // 
            this.cboPersOrg.CustomPartitioning = false;
            this.cboPersOrg.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPersOrg.DtLookup = null;
            this.cboPersOrg.IncCount = false;
            this.cboPersOrg.Location = new System.Drawing.Point(243, 598);
            this.cboPersOrg.LookUpQuery = null;
            this.cboPersOrg.Name = "cboPersOrg";
            this.cboPersOrg.NoCaching = false;
            this.cboPersOrg.PageSize = 10;
            this.cboPersOrg.ParamList = null;
            this.cboPersOrg.ParamWhereString = null;
            this.cboPersOrg.SetInLoading = null;
            this.cboPersOrg.Size = new System.Drawing.Size(229, 21);
            this.cboPersOrg.TabIndex = 47;
            // 
            // lblOrgCategory
            // 
            this.lblOrgCategory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOrgCategory.AutoSize = true;
            this.lblOrgCategory.Location = new System.Drawing.Point(3, 625);
            this.lblOrgCategory.Name = "lblOrgCategory";
            this.lblOrgCategory.Size = new System.Drawing.Size(75, 14);
            this.lblOrgCategory.TabIndex = 69;
            this.lblOrgCategory.Text = "Org. Category";
            // 
            // lblOrgId
            // 
            this.lblOrgId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOrgId.AutoSize = true;
            this.lblOrgId.Location = new System.Drawing.Point(3, 651);
            this.lblOrgId.Name = "lblOrgId";
            this.lblOrgId.Size = new System.Drawing.Size(39, 14);
            this.lblOrgId.TabIndex = 70;
            this.lblOrgId.Text = "Org. Id";
            // 
            // chkYesOrgCategory
            // 
            this.chkYesOrgCategory.Location = new System.Drawing.Point(183, 623);
            this.chkYesOrgCategory.Name = "chkYesOrgCategory";
            this.chkYesOrgCategory.Size = new System.Drawing.Size(54, 19);
            this.chkYesOrgCategory.TabIndex = 48;
            this.chkYesOrgCategory.Text = "Yes";
            // 
            // chkYesOrgId
            // 
            this.chkYesOrgId.Location = new System.Drawing.Point(183, 648);
            this.chkYesOrgId.Name = "chkYesOrgId";
            this.chkYesOrgId.Size = new System.Drawing.Size(54, 19);
            this.chkYesOrgId.TabIndex = 50;
            this.chkYesOrgId.Text = "Yes";
            // 
            // cboOrgCategory
            // 
            this.cboOrgCategory.CustomPartitioning = false;
            this.cboOrgCategory.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboOrgCategory.DtLookup = null;
            this.cboOrgCategory.IncCount = false;
            this.cboOrgCategory.Location = new System.Drawing.Point(243, 623);
            this.cboOrgCategory.LookUpQuery = null;
            this.cboOrgCategory.Name = "cboOrgCategory";
            this.cboOrgCategory.NoCaching = false;
            this.cboOrgCategory.PageSize = 10;
            this.cboOrgCategory.ParamList = null;
            this.cboOrgCategory.ParamWhereString = null;
            this.cboOrgCategory.SetInLoading = null;
            this.cboOrgCategory.Size = new System.Drawing.Size(229, 21);
            this.cboOrgCategory.TabIndex = 49;
            // 
            // txtOrgId
            // 
            this.txtOrgId.Location = new System.Drawing.Point(243, 648);
            this.txtOrgId.Name = "txtOrgId";
            this.txtOrgId.Size = new System.Drawing.Size(133, 21);
            this.txtOrgId.TabIndex = 51;
            this.txtOrgId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOrgId_KeyDown);

            // 
            // chkYesSiteNo
            // 
            this.chkYesSiteNo.Location = new System.Drawing.Point(183, 674);
            this.chkYesSiteNo.Name = "chkYesSiteNo";
            this.chkYesSiteNo.Size = new System.Drawing.Size(54, 18);
            this.chkYesSiteNo.TabIndex = 72;
            this.chkYesSiteNo.Text = "Yes";
            // 
            // txtSiteNo
            // 
            this.txtSiteNo.Location = new System.Drawing.Point(243, 674);
            this.txtSiteNo.Name = "txtSiteNo";
            this.txtSiteNo.Size = new System.Drawing.Size(133, 21);
            this.txtSiteNo.TabIndex = 73;
            // 
            // lblExcludeFromPrivacyMode
            // 
            this.lblExcludeFromPrivacyMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExcludeFromPrivacyMode.AutoSize = true;
            this.lblExcludeFromPrivacyMode.Location = new System.Drawing.Point(3, 453);
            this.lblExcludeFromPrivacyMode.Name = "lblExcludeFromPrivacyMode";
            this.lblExcludeFromPrivacyMode.Size = new System.Drawing.Size(146, 14);
            this.lblExcludeFromPrivacyMode.TabIndex = 77;
            this.lblExcludeFromPrivacyMode.Text = "Exclude From Privacy Mode";
            // 
            // chkYesExcludeFromPrivacyMode
            // 
            this.chkYesExcludeFromPrivacyMode.Location = new System.Drawing.Point(183, 453);
            this.chkYesExcludeFromPrivacyMode.Name = "chkYesExcludeFromPrivacyMode";
            this.chkYesExcludeFromPrivacyMode.Size = new System.Drawing.Size(54, 14);
            this.chkYesExcludeFromPrivacyMode.TabIndex = 78;
            this.chkYesExcludeFromPrivacyMode.Text = "Yes";
            // 
            // chkExcludeFromPrivacyMode
            // 
            this.chkExcludeFromPrivacyMode.Location = new System.Drawing.Point(243, 453);
            this.chkExcludeFromPrivacyMode.Name = "chkExcludeFromPrivacyMode";
            this.chkExcludeFromPrivacyMode.Size = new System.Drawing.Size(17, 14);
            this.chkExcludeFromPrivacyMode.TabIndex = 79;
            #endregion

            #region Tab Access Group
            // 
            // tpAccessGroups
            // 
            this.tpAccessGroups.AutoScroll = true;
            this.tpAccessGroups.Controls.Add(this.tlpAccessGroups);
            this.tpAccessGroups.Location = new System.Drawing.Point(-10000, -10000);
            this.tpAccessGroups.Name = "tpAccessGroups";
            this.tpAccessGroups.Size = new System.Drawing.Size(761, 729);
            // 
            // tlpAccessGroups
            // 
            this.tlpAccessGroups.AllowDrop = true;
            this.tlpAccessGroups.ColumnCount = 4;
            this.tlpAccessGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpAccessGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpAccessGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpAccessGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 286F));
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup5, 0, 5);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup3, 0, 3);
            this.tlpAccessGroups.Controls.Add(this.btnItem2, 0, 0);
            this.tlpAccessGroups.Controls.Add(this.btnInclude2, 1, 0);
            this.tlpAccessGroups.Controls.Add(this.btnValueToBeSet2, 2, 0);
            this.tlpAccessGroups.Controls.Add(this.btnBatchCriteria2, 3, 0);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup2, 2, 2);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup2, 1, 2);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup2, 0, 2);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup2, 3, 2);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup3, 1, 3);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup3, 2, 3);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup3, 3, 3);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup4, 1, 4);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup4, 0, 4);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup4, 2, 4);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup4, 3, 4);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup5, 1, 5);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup5, 2, 5);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup5, 3, 5);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup6, 1, 6);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup6, 0, 6);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup6, 2, 6);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup6, 3, 6);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup1, 1, 1);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup1, 0, 1);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup1Date, 0, 17);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup2Date, 0, 18);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup3Date, 0, 19);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup4Date, 0, 20);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup5Date, 0, 21);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup6Date, 0, 22);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup1, 2, 1);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup1, 3, 1);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup1Date, 1, 17);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup2Date, 1, 18);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup3Date, 1, 19);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup4Date, 1, 20);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup5Date, 1, 21);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup6Date, 1, 22);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup1Date, 2, 17);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup2Date, 2, 18);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup3Date, 2, 19);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup4Date, 2, 20);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup5Date, 2, 21);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup1Date, 0, 33);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup2Date, 0, 34);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup3Date, 0, 35);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup4Date, 0, 36);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup5Date, 0, 37);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup6Date, 0, 38);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup1Date, 1, 33);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup2Date, 1, 34);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup3Date, 1, 35);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup4Date, 1, 36);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup5Date, 1, 37);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup6Date, 1, 38);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup1Date, 2, 33);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup2Date, 2, 34);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup3Date, 2, 35);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup4Date, 2, 36);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup5Date, 2, 37);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup6Date, 2, 38);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup7, 0, 7);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup7, 1, 7);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup7, 2, 7);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup7, 3, 7);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup8, 0, 8);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup8, 1, 8);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup8, 3, 8);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup9, 1, 9);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup8, 2, 8);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup9, 2, 9);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup9, 3, 9);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup9, 0, 9);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup10, 0, 10);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup11, 0, 11);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup10, 1, 10);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup11, 1, 11);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup10, 2, 10);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup11, 2, 11);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup10, 3, 10);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup11, 3, 11);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup12, 0, 12);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup13, 0, 13);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup14, 0, 14);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup15, 0, 15);
            this.tlpAccessGroups.Controls.Add(this.lblAccessGroup16, 0, 16);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup12, 1, 12);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup13, 1, 13);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup14, 1, 14);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup15, 1, 15);
            this.tlpAccessGroups.Controls.Add(this.chkYesAccessGroup16, 1, 16);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup12, 2, 12);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup13, 2, 13);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup14, 2, 14);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup15, 2, 15);
            this.tlpAccessGroups.Controls.Add(this.cboAccessGroup16, 2, 16);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup12, 3, 12);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup13, 3, 13);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup14, 3, 14);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup15, 3, 15);
            this.tlpAccessGroups.Controls.Add(this.cboCritAccessGroup16, 3, 16);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup7Date, 1, 23);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup8Date, 1, 24);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup9Date, 1, 25);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup10Date, 1, 26);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup11Date, 1, 27);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup12Date, 1, 28);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup13Date, 1, 29);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup14Date, 1, 30);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup15Date, 1, 31);
            this.tlpAccessGroups.Controls.Add(this.chkYesAAccessGroup16Date, 1, 32);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup8Date, 2, 24);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup9Date, 2, 25);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup10Date, 2, 26);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup11Date, 2, 27);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup12Date, 2, 28);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup13Date, 2, 29);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup14Date, 2, 30);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup15Date, 2, 31);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup16Date, 2, 32);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup6Date, 2, 22);
            this.tlpAccessGroups.Controls.Add(this.deAAccessGroup7Date, 2, 23);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup7Date, 0, 23);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup8Date, 0, 24);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup9Date, 0, 25);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup10Date, 0, 26);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup11Date, 0, 27);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup12Date, 0, 28);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup13Date, 0, 29);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup14Date, 0, 30);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup15Date, 0, 31);
            this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup16Date, 0, 32);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup7Date, 0, 39);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup8Date, 0, 40);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup9Date, 0, 41);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup10Date, 0, 42);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup11Date, 0, 43);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup12Date, 0, 44);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup13Date, 0, 45);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup14Date, 0, 46);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup15Date, 0, 47);
            this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup16Date, 0, 48);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup7Date, 1, 39);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup8Date, 1, 40);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup9Date, 1, 41);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup10Date, 1, 42);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup11Date, 1, 43);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup12Date, 1, 44);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup13Date, 1, 45);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup14Date, 1, 46);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup15Date, 1, 47);
            this.tlpAccessGroups.Controls.Add(this.chkYesXAccessGroup16Date, 1, 48);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup7Date, 2, 39);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup8Date, 2, 40);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup9Date, 2, 41);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup10Date, 2, 42);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup11Date, 2, 43);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup12Date, 2, 44);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup13Date, 2, 45);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup14Date, 2, 46);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup15Date, 2, 47);
            this.tlpAccessGroups.Controls.Add(this.deXAccessGroup16Date, 2, 48);
            this.tlpAccessGroups.Location = new System.Drawing.Point(2, 1);
            this.tlpAccessGroups.Name = "tlpAccessGroups";
            this.tlpAccessGroups.RowCount = 50;
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAccessGroups.Size = new System.Drawing.Size(736, 1273);
            this.tlpAccessGroups.TabIndex = 9;
            // 
            // lblAccessGroup5
            // 
            this.lblAccessGroup5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup5.AutoSize = true;
            this.lblAccessGroup5.Location = new System.Drawing.Point(3, 130);
            this.lblAccessGroup5.Name = "lblAccessGroup5";
            this.lblAccessGroup5.Size = new System.Drawing.Size(84, 14);
            this.lblAccessGroup5.TabIndex = 35;
            this.lblAccessGroup5.Text = "Access Group 5";
            // 
            // lblAccessGroup3
            // 
            this.lblAccessGroup3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup3.AutoSize = true;
            this.lblAccessGroup3.Location = new System.Drawing.Point(3, 80);
            this.lblAccessGroup3.Name = "lblAccessGroup3";
            this.lblAccessGroup3.Size = new System.Drawing.Size(84, 14);
            this.lblAccessGroup3.TabIndex = 33;
            this.lblAccessGroup3.Text = "Access Group 3";
            // 
            // btnItem2
            // 
            this.btnItem2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.btnItem2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnItem2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItem2.Location = new System.Drawing.Point(3, 3);
            this.btnItem2.Name = "btnItem2";
            this.btnItem2.ShowFocusRect = false;
            this.btnItem2.ShowOutline = false;
            this.btnItem2.Size = new System.Drawing.Size(174, 19);
            this.btnItem2.TabIndex = 30;
            this.btnItem2.Text = "Item";
            this.btnItem2.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnItem2.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnInclude2
            // 
            this.btnInclude2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInclude2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInclude2.Location = new System.Drawing.Point(183, 3);
            this.btnInclude2.Name = "btnInclude2";
            this.btnInclude2.ShowFocusRect = false;
            this.btnInclude2.ShowOutline = false;
            this.btnInclude2.Size = new System.Drawing.Size(54, 19);
            this.btnInclude2.TabIndex = 43;
            this.btnInclude2.Text = "Include ?";
            this.btnInclude2.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude2.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude2.Click += new System.EventHandler(this.btnInclude_Click);
            // 
            // btnValueToBeSet2
            // 
            this.btnValueToBeSet2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.btnValueToBeSet2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnValueToBeSet2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValueToBeSet2.Location = new System.Drawing.Point(243, 3);
            this.btnValueToBeSet2.Name = "btnValueToBeSet2";
            this.btnValueToBeSet2.ShowFocusRect = false;
            this.btnValueToBeSet2.ShowOutline = false;
            this.btnValueToBeSet2.Size = new System.Drawing.Size(244, 19);
            this.btnValueToBeSet2.TabIndex = 44;
            this.btnValueToBeSet2.Text = "Value To Be Set";
            this.btnValueToBeSet2.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnValueToBeSet2.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnBatchCriteria2
            // 
            this.btnBatchCriteria2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.btnBatchCriteria2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBatchCriteria2.Location = new System.Drawing.Point(493, 3);
            this.btnBatchCriteria2.Name = "btnBatchCriteria2";
            this.btnBatchCriteria2.ShowFocusRect = false;
            this.btnBatchCriteria2.ShowOutline = false;
            this.btnBatchCriteria2.Size = new System.Drawing.Size(241, 19);
            this.btnBatchCriteria2.TabIndex = 45;
            this.btnBatchCriteria2.Text = "Batch Criteria";
            this.btnBatchCriteria2.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnBatchCriteria2.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // cboAccessGroup2
            // 
            this.cboAccessGroup2.CustomPartitioning = false;
            this.cboAccessGroup2.DtLookup = null;
            this.cboAccessGroup2.IncCount = false;
            this.cboAccessGroup2.Location = new System.Drawing.Point(243, 53);
            this.cboAccessGroup2.LookUpQuery = null;
            this.cboAccessGroup2.Name = "cboAccessGroup2";
            this.cboAccessGroup2.NoCaching = false;
            this.cboAccessGroup2.PageSize = 10;
            this.cboAccessGroup2.ParamList = null;
            this.cboAccessGroup2.ParamWhereString = null;
            this.cboAccessGroup2.SetInLoading = null;
            this.cboAccessGroup2.Size = new System.Drawing.Size(221, 21);
            this.cboAccessGroup2.TabIndex = 4;
            // 
            // chkYesAccessGroup2
            // 
            this.chkYesAccessGroup2.Location = new System.Drawing.Point(183, 53);
            this.chkYesAccessGroup2.Name = "chkYesAccessGroup2";
            this.chkYesAccessGroup2.Size = new System.Drawing.Size(54, 19);
            this.chkYesAccessGroup2.TabIndex = 3;
            this.chkYesAccessGroup2.Text = "Yes";
            // 
            // lblAccessGroup2
            // 
            this.lblAccessGroup2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup2.AutoSize = true;
            this.lblAccessGroup2.Location = new System.Drawing.Point(3, 55);
            this.lblAccessGroup2.Name = "lblAccessGroup2";
            this.lblAccessGroup2.Size = new System.Drawing.Size(84, 14);
            this.lblAccessGroup2.TabIndex = 32;
            this.lblAccessGroup2.Text = "Access Group 2";
            // 
            // cboCritAccessGroup2
            // 
            this.cboCritAccessGroup2.CustomPartitioning = false;
            this.cboCritAccessGroup2.DtLookup = null;
            this.cboCritAccessGroup2.IncCount = false;
            this.cboCritAccessGroup2.Location = new System.Drawing.Point(493, 53);
            this.cboCritAccessGroup2.LookUpQuery = null;
            this.cboCritAccessGroup2.Name = "cboCritAccessGroup2";
            this.cboCritAccessGroup2.NoCaching = false;
            this.cboCritAccessGroup2.PageSize = 10;
            this.cboCritAccessGroup2.ParamList = null;
            this.cboCritAccessGroup2.ParamWhereString = null;
            this.cboCritAccessGroup2.SetInLoading = null;
            this.cboCritAccessGroup2.Size = new System.Drawing.Size(221, 21);
            this.cboCritAccessGroup2.TabIndex = 5;
            // 
            // chkYesAccessGroup3
            // 
            this.chkYesAccessGroup3.Location = new System.Drawing.Point(183, 78);
            this.chkYesAccessGroup3.Name = "chkYesAccessGroup3";
            this.chkYesAccessGroup3.Size = new System.Drawing.Size(54, 19);
            this.chkYesAccessGroup3.TabIndex = 6;
            this.chkYesAccessGroup3.Text = "Yes";
            // 
            // cboAccessGroup3
            // 
            this.cboAccessGroup3.CustomPartitioning = false;
            this.cboAccessGroup3.DtLookup = null;
            this.cboAccessGroup3.IncCount = false;
            this.cboAccessGroup3.Location = new System.Drawing.Point(243, 78);
            this.cboAccessGroup3.LookUpQuery = null;
            this.cboAccessGroup3.Name = "cboAccessGroup3";
            this.cboAccessGroup3.NoCaching = false;
            this.cboAccessGroup3.PageSize = 10;
            this.cboAccessGroup3.ParamList = null;
            this.cboAccessGroup3.ParamWhereString = null;
            this.cboAccessGroup3.SetInLoading = null;
            this.cboAccessGroup3.Size = new System.Drawing.Size(221, 21);
            this.cboAccessGroup3.TabIndex = 7;
            // 
            // cboCritAccessGroup3
            // 
            this.cboCritAccessGroup3.CustomPartitioning = false;
            this.cboCritAccessGroup3.DtLookup = null;
            this.cboCritAccessGroup3.IncCount = false;
            this.cboCritAccessGroup3.Location = new System.Drawing.Point(493, 78);
            this.cboCritAccessGroup3.LookUpQuery = null;
            this.cboCritAccessGroup3.Name = "cboCritAccessGroup3";
            this.cboCritAccessGroup3.NoCaching = false;
            this.cboCritAccessGroup3.PageSize = 10;
            this.cboCritAccessGroup3.ParamList = null;
            this.cboCritAccessGroup3.ParamWhereString = null;
            this.cboCritAccessGroup3.SetInLoading = null;
            this.cboCritAccessGroup3.Size = new System.Drawing.Size(221, 21);
            this.cboCritAccessGroup3.TabIndex = 8;
            // 
            // chkYesAccessGroup4
            // 
            this.chkYesAccessGroup4.Location = new System.Drawing.Point(183, 103);
            this.chkYesAccessGroup4.Name = "chkYesAccessGroup4";
            this.chkYesAccessGroup4.Size = new System.Drawing.Size(54, 19);
            this.chkYesAccessGroup4.TabIndex = 9;
            this.chkYesAccessGroup4.Text = "Yes";
            // 
            // lblAccessGroup4
            // 
            this.lblAccessGroup4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup4.AutoSize = true;
            this.lblAccessGroup4.Location = new System.Drawing.Point(3, 105);
            this.lblAccessGroup4.Name = "lblAccessGroup4";
            this.lblAccessGroup4.Size = new System.Drawing.Size(84, 14);
            this.lblAccessGroup4.TabIndex = 34;
            this.lblAccessGroup4.Text = "Access Group 4";
            // 
            // cboAccessGroup4
            // 
            this.cboAccessGroup4.CustomPartitioning = false;
            this.cboAccessGroup4.DtLookup = null;
            this.cboAccessGroup4.IncCount = false;
            this.cboAccessGroup4.Location = new System.Drawing.Point(243, 103);
            this.cboAccessGroup4.LookUpQuery = null;
            this.cboAccessGroup4.Name = "cboAccessGroup4";
            this.cboAccessGroup4.NoCaching = false;
            this.cboAccessGroup4.PageSize = 10;
            this.cboAccessGroup4.ParamList = null;
            this.cboAccessGroup4.ParamWhereString = null;
            this.cboAccessGroup4.SetInLoading = null;
            this.cboAccessGroup4.Size = new System.Drawing.Size(221, 21);
            this.cboAccessGroup4.TabIndex = 10;
            // 
            // cboCritAccessGroup4
            // 
            this.cboCritAccessGroup4.CustomPartitioning = false;
            this.cboCritAccessGroup4.DtLookup = null;
            this.cboCritAccessGroup4.IncCount = false;
            this.cboCritAccessGroup4.Location = new System.Drawing.Point(493, 103);
            this.cboCritAccessGroup4.LookUpQuery = null;
            this.cboCritAccessGroup4.Name = "cboCritAccessGroup4";
            this.cboCritAccessGroup4.NoCaching = false;
            this.cboCritAccessGroup4.PageSize = 10;
            this.cboCritAccessGroup4.ParamList = null;
            this.cboCritAccessGroup4.ParamWhereString = null;
            this.cboCritAccessGroup4.SetInLoading = null;
            this.cboCritAccessGroup4.Size = new System.Drawing.Size(221, 21);
            this.cboCritAccessGroup4.TabIndex = 11;
            // 
            // chkYesAccessGroup5
            // 
            this.chkYesAccessGroup5.Location = new System.Drawing.Point(183, 128);
            this.chkYesAccessGroup5.Name = "chkYesAccessGroup5";
            this.chkYesAccessGroup5.Size = new System.Drawing.Size(54, 19);
            this.chkYesAccessGroup5.TabIndex = 12;
            this.chkYesAccessGroup5.Text = "Yes";
            // 
            // cboAccessGroup5
            // 
            this.cboAccessGroup5.CustomPartitioning = false;
            this.cboAccessGroup5.DtLookup = null;
            this.cboAccessGroup5.IncCount = false;
            this.cboAccessGroup5.Location = new System.Drawing.Point(243, 128);
            this.cboAccessGroup5.LookUpQuery = null;
            this.cboAccessGroup5.Name = "cboAccessGroup5";
            this.cboAccessGroup5.NoCaching = false;
            this.cboAccessGroup5.PageSize = 10;
            this.cboAccessGroup5.ParamList = null;
            this.cboAccessGroup5.ParamWhereString = null;
            this.cboAccessGroup5.SetInLoading = null;
            this.cboAccessGroup5.Size = new System.Drawing.Size(221, 21);
            this.cboAccessGroup5.TabIndex = 13;
            // 
            // cboCritAccessGroup5
            // 
            this.cboCritAccessGroup5.CustomPartitioning = false;
            this.cboCritAccessGroup5.DtLookup = null;
            this.cboCritAccessGroup5.IncCount = false;
            this.cboCritAccessGroup5.Location = new System.Drawing.Point(493, 128);
            this.cboCritAccessGroup5.LookUpQuery = null;
            this.cboCritAccessGroup5.Name = "cboCritAccessGroup5";
            this.cboCritAccessGroup5.NoCaching = false;
            this.cboCritAccessGroup5.PageSize = 10;
            this.cboCritAccessGroup5.ParamList = null;
            this.cboCritAccessGroup5.ParamWhereString = null;
            this.cboCritAccessGroup5.SetInLoading = null;
            this.cboCritAccessGroup5.Size = new System.Drawing.Size(221, 21);
            this.cboCritAccessGroup5.TabIndex = 14;
            // 
            // chkYesAccessGroup6
            // 
            this.chkYesAccessGroup6.Location = new System.Drawing.Point(183, 153);
            this.chkYesAccessGroup6.Name = "chkYesAccessGroup6";
            this.chkYesAccessGroup6.Size = new System.Drawing.Size(54, 19);
            this.chkYesAccessGroup6.TabIndex = 15;
            this.chkYesAccessGroup6.Text = "Yes";
            // 
            // lblAccessGroup6
            // 
            this.lblAccessGroup6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup6.AutoSize = true;
            this.lblAccessGroup6.Location = new System.Drawing.Point(3, 155);
            this.lblAccessGroup6.Name = "lblAccessGroup6";
            this.lblAccessGroup6.Size = new System.Drawing.Size(84, 14);
            this.lblAccessGroup6.TabIndex = 36;
            this.lblAccessGroup6.Text = "Access Group 6";
            // 
            // cboAccessGroup6
            // 
            this.cboAccessGroup6.CustomPartitioning = false;
            this.cboAccessGroup6.DtLookup = null;
            this.cboAccessGroup6.IncCount = false;
            this.cboAccessGroup6.Location = new System.Drawing.Point(243, 153);
            this.cboAccessGroup6.LookUpQuery = null;
            this.cboAccessGroup6.Name = "cboAccessGroup6";
            this.cboAccessGroup6.NoCaching = false;
            this.cboAccessGroup6.PageSize = 10;
            this.cboAccessGroup6.ParamList = null;
            this.cboAccessGroup6.ParamWhereString = null;
            this.cboAccessGroup6.SetInLoading = null;
            this.cboAccessGroup6.Size = new System.Drawing.Size(221, 21);
            this.cboAccessGroup6.TabIndex = 16;
            // 
            // cboCritAccessGroup6
            // 
            this.cboCritAccessGroup6.CustomPartitioning = false;
            this.cboCritAccessGroup6.DtLookup = null;
            this.cboCritAccessGroup6.IncCount = false;
            this.cboCritAccessGroup6.Location = new System.Drawing.Point(493, 153);
            this.cboCritAccessGroup6.LookUpQuery = null;
            this.cboCritAccessGroup6.Name = "cboCritAccessGroup6";
            this.cboCritAccessGroup6.NoCaching = false;
            this.cboCritAccessGroup6.PageSize = 10;
            this.cboCritAccessGroup6.ParamList = null;
            this.cboCritAccessGroup6.ParamWhereString = null;
            this.cboCritAccessGroup6.SetInLoading = null;
            this.cboCritAccessGroup6.Size = new System.Drawing.Size(221, 21);
            this.cboCritAccessGroup6.TabIndex = 17;
            // 
            // chkYesAccessGroup1
            // 
            this.chkYesAccessGroup1.Location = new System.Drawing.Point(183, 28);
            this.chkYesAccessGroup1.Name = "chkYesAccessGroup1";
            this.chkYesAccessGroup1.Size = new System.Drawing.Size(54, 19);
            this.chkYesAccessGroup1.TabIndex = 0;
            this.chkYesAccessGroup1.Text = "Yes";
            // 
            // lblAccessGroup1
            // 
            this.lblAccessGroup1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup1.AutoSize = true;
            this.lblAccessGroup1.Location = new System.Drawing.Point(3, 30);
            this.lblAccessGroup1.Name = "lblAccessGroup1";
            this.lblAccessGroup1.Size = new System.Drawing.Size(84, 14);
            this.lblAccessGroup1.TabIndex = 31;
            this.lblAccessGroup1.Text = "Access Group 1";
            // 
            // lblAAccessGroup1Date
            // 
            this.lblAAccessGroup1Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup1Date.AutoSize = true;
            this.lblAAccessGroup1Date.Location = new System.Drawing.Point(3, 430);
            this.lblAAccessGroup1Date.Name = "lblAAccessGroup1Date";
            this.lblAAccessGroup1Date.Size = new System.Drawing.Size(164, 14);
            this.lblAAccessGroup1Date.TabIndex = 37;
            this.lblAAccessGroup1Date.Text = "Access Group 1 Activation Date";
            // 
            // lblAAccessGroup2Date
            // 
            this.lblAAccessGroup2Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup2Date.AutoSize = true;
            this.lblAAccessGroup2Date.Location = new System.Drawing.Point(3, 455);
            this.lblAAccessGroup2Date.Name = "lblAAccessGroup2Date";
            this.lblAAccessGroup2Date.Size = new System.Drawing.Size(164, 14);
            this.lblAAccessGroup2Date.TabIndex = 38;
            this.lblAAccessGroup2Date.Text = "Access Group 2 Acrivation Date";
            // 
            // lblAAccessGroup3Date
            // 
            this.lblAAccessGroup3Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup3Date.AutoSize = true;
            this.lblAAccessGroup3Date.Location = new System.Drawing.Point(3, 480);
            this.lblAAccessGroup3Date.Name = "lblAAccessGroup3Date";
            this.lblAAccessGroup3Date.Size = new System.Drawing.Size(164, 14);
            this.lblAAccessGroup3Date.TabIndex = 39;
            this.lblAAccessGroup3Date.Text = "Access Group 3 Activation Date";
            // 
            // lblAAccessGroup4Date
            // 
            this.lblAAccessGroup4Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup4Date.AutoSize = true;
            this.lblAAccessGroup4Date.Location = new System.Drawing.Point(3, 505);
            this.lblAAccessGroup4Date.Name = "lblAAccessGroup4Date";
            this.lblAAccessGroup4Date.Size = new System.Drawing.Size(164, 14);
            this.lblAAccessGroup4Date.TabIndex = 40;
        }

        #endregion
    }
}
