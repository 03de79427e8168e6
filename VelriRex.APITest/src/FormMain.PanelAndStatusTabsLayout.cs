/*
 * Sets positions, sizes, captions and event hookups for the form's tab-page controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using VelriRex.API;

namespace VelriRex.APITest
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        private void InitializeComponentPart3()
        {
            this.tpPanel.Padding = new System.Windows.Forms.Padding(3);
            this.tpPanel.Size = new System.Drawing.Size(735, 362);
            this.tpPanel.TabIndex = 5;
            this.tpPanel.Text = "Panel Operation";
            this.tpPanel.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(8, 20);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(47, 13);
            this.label27.TabIndex = 13;
            this.label27.Text = "Panel #:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(330, 20);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(46, 13);
            this.label26.TabIndex = 12;
            this.label26.Text = "Enabled";
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(404, 20);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(15, 14);
            this.checkBox3.TabIndex = 11;
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // cboPanelPanel
            // 
            this.cboPanelPanel.FormattingEnabled = true;
            this.cboPanelPanel.Location = new System.Drawing.Point(82, 20);
            this.cboPanelPanel.Name = "cboPanelPanel";
            this.cboPanelPanel.Size = new System.Drawing.Size(216, 21);
            this.cboPanelPanel.TabIndex = 10;
            // 
            // tpInlist
            // 
            this.tpInlist.Controls.Add(this.listBoxInlist);
            this.tpInlist.Controls.Add(this.label28);
            this.tpInlist.Controls.Add(this.cboInlistReader);
            this.tpInlist.Controls.Add(this.cboInlistPanel);
            this.tpInlist.Controls.Add(this.label29);
            this.tpInlist.Location = new System.Drawing.Point(4, 22);
            this.tpInlist.Name = "tpInlist";
            this.tpInlist.Padding = new System.Windows.Forms.Padding(3);
            this.tpInlist.Size = new System.Drawing.Size(735, 362);
            this.tpInlist.TabIndex = 6;
            this.tpInlist.Text = "Inlist";
            this.tpInlist.UseVisualStyleBackColor = true;
            // 
            // listBoxInlist
            // 
            this.listBoxInlist.FormattingEnabled = true;
            this.listBoxInlist.Location = new System.Drawing.Point(82, 68);
            this.listBoxInlist.Name = "listBoxInlist";
            this.listBoxInlist.Size = new System.Drawing.Size(216, 264);
            this.listBoxInlist.TabIndex = 12;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 48);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(45, 13);
            this.label28.TabIndex = 11;
            this.label28.Text = "Reader:";
            // 
            // cboInlistReader
            // 
            this.cboInlistReader.FormattingEnabled = true;
            this.cboInlistReader.Location = new System.Drawing.Point(82, 40);
            this.cboInlistReader.Name = "cboInlistReader";
            this.cboInlistReader.Size = new System.Drawing.Size(216, 21);
            this.cboInlistReader.TabIndex = 10;
            // 
            // cboInlistPanel
            // 
            this.cboInlistPanel.FormattingEnabled = true;
            this.cboInlistPanel.Location = new System.Drawing.Point(82, 12);
            this.cboInlistPanel.Name = "cboInlistPanel";
            this.cboInlistPanel.Size = new System.Drawing.Size(216, 21);
            this.cboInlistPanel.TabIndex = 9;
            this.cboInlistPanel.SelectedIndexChanged += new System.EventHandler(this.comboBox17_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 20);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(47, 13);
            this.label29.TabIndex = 8;
            this.label29.Text = "Panel #:";
            // 
            // tpLockdown
            // 
            this.tpLockdown.Controls.Add(this.label41);
            this.tpLockdown.Controls.Add(this.label45);
            this.tpLockdown.Controls.Add(this.chkLock);
            this.tpLockdown.Controls.Add(this.cboLockdownArea);
            this.tpLockdown.Location = new System.Drawing.Point(4, 22);
            this.tpLockdown.Name = "tpLockdown";
            this.tpLockdown.Size = new System.Drawing.Size(735, 362);
            this.tpLockdown.TabIndex = 7;
            this.tpLockdown.Text = "Lockdown";
            this.tpLockdown.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(33, 26);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(82, 13);
            this.label41.TabIndex = 17;
            this.label41.Text = "Lockdown Area";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(404, 23);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(31, 13);
            this.label45.TabIndex = 16;
            this.label45.Text = "Lock";
            // 
            // chkLock
            // 
            this.chkLock.AutoSize = true;
            this.chkLock.Location = new System.Drawing.Point(444, 23);
            this.chkLock.Name = "chkLock";
            this.chkLock.Size = new System.Drawing.Size(15, 14);
            this.chkLock.TabIndex = 15;
            this.chkLock.UseVisualStyleBackColor = true;
            // 
            // cboLockdownArea
            // 
            this.cboLockdownArea.FormattingEnabled = true;
            this.cboLockdownArea.Location = new System.Drawing.Point(156, 23);
            this.cboLockdownArea.Name = "cboLockdownArea";
            this.cboLockdownArea.Size = new System.Drawing.Size(216, 21);
            this.cboLockdownArea.TabIndex = 14;
            // 
            // tpTL
            // 
            this.tpTL.Controls.Add(this.label46);
            this.tpTL.Controls.Add(this.label47);
            this.tpTL.Controls.Add(this.chkTLActivate);
            this.tpTL.Controls.Add(this.cboTL);
            this.tpTL.Location = new System.Drawing.Point(4, 22);
            this.tpTL.Name = "tpTL";
            this.tpTL.Size = new System.Drawing.Size(735, 362);
            this.tpTL.TabIndex = 8;
            this.tpTL.Text = "Threat Level";
            this.tpTL.UseVisualStyleBackColor = true;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(33, 30);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(67, 13);
            this.label46.TabIndex = 17;
            this.label46.Text = "Threat Level";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(401, 30);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(46, 13);
            this.label47.TabIndex = 16;
            this.label47.Text = "Activate";
            // 
            // chkTLActivate
            // 
            this.chkTLActivate.AutoSize = true;
            this.chkTLActivate.Location = new System.Drawing.Point(471, 30);
            this.chkTLActivate.Name = "chkTLActivate";
            this.chkTLActivate.Size = new System.Drawing.Size(15, 14);
            this.chkTLActivate.TabIndex = 15;
            this.chkTLActivate.UseVisualStyleBackColor = true;
            // 
            // cboTL
            // 
            this.cboTL.FormattingEnabled = true;
            this.cboTL.Location = new System.Drawing.Point(149, 30);
            this.cboTL.Name = "cboTL";
            this.cboTL.Size = new System.Drawing.Size(216, 21);
            this.cboTL.TabIndex = 14;
            // 
            // tpLink
            // 
            this.tpLink.Controls.Add(this.label48);
            this.tpLink.Controls.Add(this.cboLinkOperation);
            this.tpLink.Controls.Add(this.cboLinkPanel);
            this.tpLink.Controls.Add(this.label2);
            this.tpLink.Controls.Add(this.lblLink);
            this.tpLink.Controls.Add(this.cboLink);
            this.tpLink.Location = new System.Drawing.Point(4, 22);
            this.tpLink.Name = "tpLink";
            this.tpLink.Padding = new System.Windows.Forms.Padding(3);
            this.tpLink.Size = new System.Drawing.Size(735, 362);
            this.tpLink.TabIndex = 9;
            this.tpLink.Text = "Link";
            this.tpLink.UseVisualStyleBackColor = true;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(98, 91);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(56, 13);
            this.label48.TabIndex = 25;
            this.label48.Text = "Operation:";
            // 
            // cboLinkOperation
            // 
            this.cboLinkOperation.FormattingEnabled = true;
            this.cboLinkOperation.Items.AddRange(new object[] {
            "No Change",
            "Active",
            "Deactive",
            "Set to Normal"});
            this.cboLinkOperation.Location = new System.Drawing.Point(172, 88);
            this.cboLinkOperation.Name = "cboLinkOperation";
            this.cboLinkOperation.Size = new System.Drawing.Size(216, 21);
            this.cboLinkOperation.TabIndex = 24;
            // 
            // cboLinkPanel
            // 
            this.cboLinkPanel.FormattingEnabled = true;
            this.cboLinkPanel.Location = new System.Drawing.Point(172, 34);
            this.cboLinkPanel.Name = "cboLinkPanel";
            this.cboLinkPanel.Size = new System.Drawing.Size(216, 21);
            this.cboLinkPanel.TabIndex = 23;
            this.cboLinkPanel.SelectedIndexChanged += new System.EventHandler(this.cboLinkPanel_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(98, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Panel #:";
            // 
            // lblLink
            // 
            this.lblLink.AutoSize = true;
            this.lblLink.Location = new System.Drawing.Point(98, 64);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new System.Drawing.Size(30, 13);
            this.lblLink.TabIndex = 21;
            this.lblLink.Text = "Link:";
            // 
            // cboLink
            // 
            this.cboLink.FormattingEnabled = true;
            this.cboLink.Location = new System.Drawing.Point(172, 61);
            this.cboLink.Name = "cboLink";
            this.cboLink.Size = new System.Drawing.Size(216, 21);
            this.cboLink.TabIndex = 18;
            // 
            // tpActivityLink
            // 
            this.tpActivityLink.Controls.Add(this.lblCheckUndo);
            this.tpActivityLink.Controls.Add(this.chkUndo);
            this.tpActivityLink.Controls.Add(this.cboActivityLinkPanel);
            this.tpActivityLink.Controls.Add(this.label50);
            this.tpActivityLink.Controls.Add(this.lblActivityLink);
            this.tpActivityLink.Controls.Add(this.cboActivityLink);
            this.tpActivityLink.Location = new System.Drawing.Point(4, 22);
            this.tpActivityLink.Name = "tpActivityLink";
            this.tpActivityLink.Size = new System.Drawing.Size(735, 362);
            this.tpActivityLink.TabIndex = 10;
            this.tpActivityLink.Text = "Activity Link";
            this.tpActivityLink.UseVisualStyleBackColor = true;
            // 
            // lblCheckUndo
            // 
            this.lblCheckUndo.AutoSize = true;
            this.lblCheckUndo.Location = new System.Drawing.Point(463, 56);
            this.lblCheckUndo.Name = "lblCheckUndo";
            this.lblCheckUndo.Size = new System.Drawing.Size(79, 13);
            this.lblCheckUndo.TabIndex = 31;
            this.lblCheckUndo.Text = "Send to UNDO";
            // 
            // chkUndo
            // 
            this.chkUndo.AutoSize = true;
            this.chkUndo.Location = new System.Drawing.Point(548, 56);
            this.chkUndo.Name = "chkUndo";
            this.chkUndo.Size = new System.Drawing.Size(15, 14);
            this.chkUndo.TabIndex = 30;
            this.chkUndo.UseVisualStyleBackColor = true;
            // 
            // cboActivityLinkPanel
            // 
            this.cboActivityLinkPanel.FormattingEnabled = true;
            this.cboActivityLinkPanel.Location = new System.Drawing.Point(227, 26);
            this.cboActivityLinkPanel.Name = "cboActivityLinkPanel";
            this.cboActivityLinkPanel.Size = new System.Drawing.Size(216, 21);
            this.cboActivityLinkPanel.TabIndex = 29;
            this.cboActivityLinkPanel.Visible = false;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(153, 29);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(47, 13);
            this.label50.TabIndex = 28;
            this.label50.Text = "Panel #:";
            this.label50.Visible = false;
            // 
            // lblActivityLink
            // 
            this.lblActivityLink.AutoSize = true;
            this.lblActivityLink.Location = new System.Drawing.Point(153, 56);
            this.lblActivityLink.Name = "lblActivityLink";
            this.lblActivityLink.Size = new System.Drawing.Size(30, 13);
            this.lblActivityLink.TabIndex = 27;
            this.lblActivityLink.Text = "Link:";
            // 
            // cboActivityLink
            // 
            this.cboActivityLink.FormattingEnabled = true;
            this.cboActivityLink.Location = new System.Drawing.Point(227, 53);
            this.cboActivityLink.Name = "cboActivityLink";
            this.cboActivityLink.Size = new System.Drawing.Size(216, 21);
            this.cboActivityLink.TabIndex = 26;
            // 
            // tpTelratixArea
            // 
            this.tpTelratixArea.Controls.Add(this.label49);
            this.tpTelratixArea.Controls.Add(this.cboTelratixOperation);
            this.tpTelratixArea.Controls.Add(this.lblAreas);
            this.tpTelratixArea.Controls.Add(this.chkTelratixAreaList);
            this.tpTelratixArea.Controls.Add(this.cboTelratixPanel);
            this.tpTelratixArea.Controls.Add(this.label52);
            this.tpTelratixArea.Location = new System.Drawing.Point(4, 22);
            this.tpTelratixArea.Name = "tpTelratixArea";
            this.tpTelratixArea.Size = new System.Drawing.Size(735, 362);
            this.tpTelratixArea.TabIndex = 11;
            this.tpTelratixArea.Text = "TELRATIX Area";
            this.tpTelratixArea.UseVisualStyleBackColor = true;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(34, 285);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(56, 13);
            this.label49.TabIndex = 13;
            this.label49.Text = "Operation:";
            // 
            // cboTelratixOperation
            // 
            this.cboTelratixOperation.FormattingEnabled = true;
            this.cboTelratixOperation.Items.AddRange(new object[] {
            "Arm",
            "Disarm"});
            this.cboTelratixOperation.Location = new System.Drawing.Point(134, 282);
            this.cboTelratixOperation.Name = "cboTelratixOperation";
            this.cboTelratixOperation.Size = new System.Drawing.Size(121, 21);
            this.cboTelratixOperation.TabIndex = 12;
            // 
            // lblAreas
            // 
            this.lblAreas.AutoSize = true;
            this.lblAreas.Location = new System.Drawing.Point(34, 62);
            this.lblAreas.Name = "lblAreas";
            this.lblAreas.Size = new System.Drawing.Size(37, 13);
            this.lblAreas.TabIndex = 11;
            this.lblAreas.Text = "Areas:";
            // 
            // chkTelratixAreaList
            // 
            this.chkTelratixAreaList.FormattingEnabled = true;
            this.chkTelratixAreaList.Location = new System.Drawing.Point(134, 52);
            this.chkTelratixAreaList.MultiColumn = true;
            this.chkTelratixAreaList.Name = "chkTelratixAreaList";
            this.chkTelratixAreaList.Size = new System.Drawing.Size(475, 214);
            this.chkTelratixAreaList.TabIndex = 10;
            // 
            // cboTelratixPanel
            // 
            this.cboTelratixPanel.FormattingEnabled = true;
            this.cboTelratixPanel.Location = new System.Drawing.Point(134, 25);
            this.cboTelratixPanel.Name = "cboTelratixPanel";
            this.cboTelratixPanel.Size = new System.Drawing.Size(216, 21);
            this.cboTelratixPanel.TabIndex = 9;
            this.cboTelratixPanel.SelectedIndexChanged += new System.EventHandler(this.cboTelratixPanel_SelectedIndexChanged);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(34, 28);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(87, 13);
            this.label52.TabIndex = 8;
            this.label52.Text = "TELRATIX Panel #:";
            // 
            // tpAPBAreas
            // 
            this.tpAPBAreas.Controls.Add(this.grdAPBAreas);
            this.tpAPBAreas.Location = new System.Drawing.Point(4, 22);
            this.tpAPBAreas.Name = "tpAPBAreas";
            this.tpAPBAreas.Padding = new System.Windows.Forms.Padding(3);
            this.tpAPBAreas.Size = new System.Drawing.Size(735, 362);
            this.tpAPBAreas.TabIndex = 12;
            this.tpAPBAreas.Text = "APB Areas";
            this.tpAPBAreas.UseVisualStyleBackColor = true;
            // 
            // grdAPBAreas
            // 
            this.grdAPBAreas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdAPBAreas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAPBAreas.Location = new System.Drawing.Point(3, 3);
            this.grdAPBAreas.Name = "grdAPBAreas";
            this.grdAPBAreas.Size = new System.Drawing.Size(729, 356);
            this.grdAPBAreas.TabIndex = 1;
            // 
            // tpScripts
            // 
            this.tpScripts.Controls.Add(this.grdScripts);
            this.tpScripts.Location = new System.Drawing.Point(4, 22);
            this.tpScripts.Name = "tpScripts";
            this.tpScripts.Size = new System.Drawing.Size(735, 362);
            this.tpScripts.TabIndex = 13;
            this.tpScripts.Text = "Scripts";
            this.tpScripts.UseVisualStyleBackColor = true;
            // 
            // grdScripts
            // 
            this.grdScripts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdScripts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdScripts.Location = new System.Drawing.Point(0, 0);
            this.grdScripts.Name = "grdScripts";
            this.grdScripts.Size = new System.Drawing.Size(735, 362);
            this.grdScripts.TabIndex = 2;
            // 
            // tpShuntGroups
            // 
            this.tpShuntGroups.Controls.Add(this.grdShuntGroups);
            this.tpShuntGroups.Location = new System.Drawing.Point(4, 22);
            this.tpShuntGroups.Name = "tpShuntGroups";
            this.tpShuntGroups.Size = new System.Drawing.Size(735, 362);
            this.tpShuntGroups.TabIndex = 14;
            this.tpShuntGroups.Text = "ShuntGroups";
            this.tpShuntGroups.UseVisualStyleBackColor = true;
            // 
            // grdShuntGroups
            // 
            this.grdShuntGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdShuntGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdShuntGroups.Location = new System.Drawing.Point(0, 0);
            this.grdShuntGroups.Name = "grdShuntGroups";
            this.grdShuntGroups.Size = new System.Drawing.Size(735, 362);
            this.grdShuntGroups.TabIndex = 3;
            // 
            // tpLockdownAPBArea
            // 
            this.tpLockdownAPBArea.Controls.Add(this.label51);
            this.tpLockdownAPBArea.Controls.Add(this.label53);
            this.tpLockdownAPBArea.Controls.Add(this.chkAPBAreaLock);
            this.tpLockdownAPBArea.Controls.Add(this.cbAPBArea);
            this.tpLockdownAPBArea.Location = new System.Drawing.Point(4, 22);
            this.tpLockdownAPBArea.Name = "tpLockdownAPBArea";
            this.tpLockdownAPBArea.Padding = new System.Windows.Forms.Padding(3);
            this.tpLockdownAPBArea.Size = new System.Drawing.Size(735, 362);
            this.tpLockdownAPBArea.TabIndex = 15;
            this.tpLockdownAPBArea.Text = "APB Area Lockdown Operation";
            this.tpLockdownAPBArea.UseVisualStyleBackColor = true;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(20, 27);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(53, 13);
            this.label51.TabIndex = 21;
            this.label51.Text = "APB Area";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(391, 27);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(31, 13);
            this.label53.TabIndex = 20;
            this.label53.Text = "Lock";
            // 
            // chkAPBAreaLock
            // 
            this.chkAPBAreaLock.AutoSize = true;
            this.chkAPBAreaLock.Location = new System.Drawing.Point(431, 27);
            this.chkAPBAreaLock.Name = "chkAPBAreaLock";
            this.chkAPBAreaLock.Size = new System.Drawing.Size(15, 14);
            this.chkAPBAreaLock.TabIndex = 19;
            this.chkAPBAreaLock.UseVisualStyleBackColor = true;
            // 
            // cbAPBArea
            // 
            this.cbAPBArea.FormattingEnabled = true;
            this.cbAPBArea.Location = new System.Drawing.Point(79, 24);
            this.cbAPBArea.Name = "cbAPBArea";
            this.cbAPBArea.Size = new System.Drawing.Size(280, 21);
            this.cbAPBArea.TabIndex = 18;
            // 
            // tpResetBadgeAPBStatus
            // 
            this.tpResetBadgeAPBStatus.Controls.Add(this.txtSetAPBStatus);
            this.tpResetBadgeAPBStatus.Controls.Add(this.label56);
            this.tpResetBadgeAPBStatus.Controls.Add(this.txtBadgeAPBStatus);
            this.tpResetBadgeAPBStatus.Controls.Add(this.label54);
            this.tpResetBadgeAPBStatus.Controls.Add(this.txtFacilityAPBStatus);
            this.tpResetBadgeAPBStatus.Controls.Add(this.label55);
            this.tpResetBadgeAPBStatus.Location = new System.Drawing.Point(4, 22);
            this.tpResetBadgeAPBStatus.Name = "tpResetBadgeAPBStatus";
            this.tpResetBadgeAPBStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tpResetBadgeAPBStatus.Size = new System.Drawing.Size(735, 362);
            this.tpResetBadgeAPBStatus.TabIndex = 16;
            this.tpResetBadgeAPBStatus.Text = "Reset Badge APB Status";
            this.tpResetBadgeAPBStatus.UseVisualStyleBackColor = true;
            // 
            // txtSetAPBStatus
            // 
            this.txtSetAPBStatus.Location = new System.Drawing.Point(129, 68);
            this.txtSetAPBStatus.Name = "txtSetAPBStatus";
            this.txtSetAPBStatus.Size = new System.Drawing.Size(294, 20);
            this.txtSetAPBStatus.TabIndex = 39;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(19, 71);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(84, 13);
            this.label56.TabIndex = 38;
            this.label56.Text = "Set to APB Area";
            // 
            // txtBadgeAPBStatus
            // 
            this.txtBadgeAPBStatus.Location = new System.Drawing.Point(129, 17);
            this.txtBadgeAPBStatus.Name = "txtBadgeAPBStatus";
            this.txtBadgeAPBStatus.Size = new System.Drawing.Size(294, 20);
            this.txtBadgeAPBStatus.TabIndex = 36;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(19, 20);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(41, 13);
            this.label54.TabIndex = 35;
            this.label54.Text = "Badge:";
            // 
            // txtFacilityAPBStatus
            // 
            this.txtFacilityAPBStatus.Location = new System.Drawing.Point(129, 43);
            this.txtFacilityAPBStatus.Name = "txtFacilityAPBStatus";
            this.txtFacilityAPBStatus.Size = new System.Drawing.Size(62, 20);
            this.txtFacilityAPBStatus.TabIndex = 33;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(19, 45);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(42, 13);
            this.label55.TabIndex = 34;
            this.label55.Text = "Facility:";
            // 
            // tpResetGlobalAPBStatus
            // 
            this.tpResetGlobalAPBStatus.Controls.Add(this.dtpAPBResetTime);
            this.tpResetGlobalAPBStatus.Controls.Add(this.label58);
            this.tpResetGlobalAPBStatus.Controls.Add(this.txtResetArea);
            this.tpResetGlobalAPBStatus.Controls.Add(this.label57);
            this.tpResetGlobalAPBStatus.Location = new System.Drawing.Point(4, 22);
            this.tpResetGlobalAPBStatus.Name = "tpResetGlobalAPBStatus";
            this.tpResetGlobalAPBStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tpResetGlobalAPBStatus.Size = new System.Drawing.Size(735, 362);
            this.tpResetGlobalAPBStatus.TabIndex = 17;
            this.tpResetGlobalAPBStatus.Text = "Reset Global APB Status";
            this.tpResetGlobalAPBStatus.UseVisualStyleBackColor = true;
            // 
            // dtpAPBResetTime
            // 
            this.dtpAPBResetTime.CustomFormat = "HH:mm";
            this.dtpAPBResetTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAPBResetTime.Location = new System.Drawing.Point(145, 54);
            this.dtpAPBResetTime.Name = "dtpAPBResetTime";
            this.dtpAPBResetTime.ShowUpDown = true;
            this.dtpAPBResetTime.Size = new System.Drawing.Size(92, 20);
            this.dtpAPBResetTime.TabIndex = 44;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(35, 54);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(85, 13);
            this.label58.TabIndex = 42;
            this.label58.Text = "APB Reset Time";
            // 
            // txtResetArea
            // 
            this.txtResetArea.Location = new System.Drawing.Point(145, 25);
            this.txtResetArea.Name = "txtResetArea";
            this.txtResetArea.Size = new System.Drawing.Size(294, 20);
            this.txtResetArea.TabIndex = 41;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(35, 28);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(60, 13);
            this.label57.TabIndex = 40;
            this.label57.Text = "Reset Area";
            // 
            // tpExecuteScript
            // 
            this.tpExecuteScript.Controls.Add(this.cboScript);
            this.tpExecuteScript.Controls.Add(this.label59);
            this.tpExecuteScript.Location = new System.Drawing.Point(4, 22);
            this.tpExecuteScript.Name = "tpExecuteScript";
            this.tpExecuteScript.Padding = new System.Windows.Forms.Padding(3);
            this.tpExecuteScript.Size = new System.Drawing.Size(735, 362);
            this.tpExecuteScript.TabIndex = 18;
            this.tpExecuteScript.Text = "ExecuteScript";
            this.tpExecuteScript.UseVisualStyleBackColor = true;
            // 
            // cboScript
            // 
            this.cboScript.FormattingEnabled = true;
            this.cboScript.Location = new System.Drawing.Point(109, 24);
            this.cboScript.Name = "cboScript";
            this.cboScript.Size = new System.Drawing.Size(276, 21);
            this.cboScript.TabIndex = 43;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(24, 27);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(34, 13);
            this.label59.TabIndex = 42;
            this.label59.Text = "Script";
            // 
            // tpShuntGroupsOperation
            // 
            this.tpShuntGroupsOperation.Controls.Add(this.label61);
            this.tpShuntGroupsOperation.Controls.Add(this.chkShuntGroupActive);
            this.tpShuntGroupsOperation.Controls.Add(this.cboShuntGroups);
            this.tpShuntGroupsOperation.Controls.Add(this.label60);
            this.tpShuntGroupsOperation.Location = new System.Drawing.Point(4, 22);
            this.tpShuntGroupsOperation.Name = "tpShuntGroupsOperation";
            this.tpShuntGroupsOperation.Padding = new System.Windows.Forms.Padding(3);
            this.tpShuntGroupsOperation.Size = new System.Drawing.Size(735, 362);
            this.tpShuntGroupsOperation.TabIndex = 19;
            this.tpShuntGroupsOperation.Text = "Shunt Groups Operation";
            this.tpShuntGroupsOperation.UseVisualStyleBackColor = true;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(404, 35);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(37, 13);
            this.label61.TabIndex = 47;
            this.label61.Text = "Active";
            // 
            // chkShuntGroupActive
            // 
            this.chkShuntGroupActive.AutoSize = true;
            this.chkShuntGroupActive.Location = new System.Drawing.Point(444, 35);
            this.chkShuntGroupActive.Name = "chkShuntGroupActive";
            this.chkShuntGroupActive.Size = new System.Drawing.Size(15, 14);
            this.chkShuntGroupActive.TabIndex = 46;
            this.chkShuntGroupActive.UseVisualStyleBackColor = true;
            // 
            // cboShuntGroups
            // 
            this.cboShuntGroups.FormattingEnabled = true;
            this.cboShuntGroups.Location = new System.Drawing.Point(112, 32);
            this.cboShuntGroups.Name = "cboShuntGroups";
            this.cboShuntGroups.Size = new System.Drawing.Size(276, 21);
            this.cboShuntGroups.TabIndex = 45;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(27, 35);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(72, 13);
            this.label60.TabIndex = 44;
            this.label60.Text = "Shunt Groups";
            // 
            // tpCancelActiveScheduleChanges
            // 
            this.tpCancelActiveScheduleChanges.Controls.Add(this.cboChangeSchedule);
            this.tpCancelActiveScheduleChanges.Controls.Add(this.label62);
            this.tpCancelActiveScheduleChanges.Controls.Add(this.chkCancelActiveSchChanges);
            this.tpCancelActiveScheduleChanges.Controls.Add(this.label63);
            this.tpCancelActiveScheduleChanges.Location = new System.Drawing.Point(4, 22);
            this.tpCancelActiveScheduleChanges.Name = "tpCancelActiveScheduleChanges";
            this.tpCancelActiveScheduleChanges.Padding = new System.Windows.Forms.Padding(3);
            this.tpCancelActiveScheduleChanges.Size = new System.Drawing.Size(735, 362);
            this.tpCancelActiveScheduleChanges.TabIndex = 20;
            this.tpCancelActiveScheduleChanges.Text = "Cancel Active Schedule Changes";
            this.tpCancelActiveScheduleChanges.UseVisualStyleBackColor = true;
            // 
            // cboChangeSchedule
            // 
            this.cboChangeSchedule.FormattingEnabled = true;
            this.cboChangeSchedule.Location = new System.Drawing.Point(107, 27);
            this.cboChangeSchedule.Name = "cboChangeSchedule";
            this.cboChangeSchedule.Size = new System.Drawing.Size(276, 21);
            this.cboChangeSchedule.TabIndex = 53;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(419, 29);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(37, 13);
            this.label62.TabIndex = 51;
            this.label62.Text = "Active";
            // 
            // chkCancelActiveSchChanges
            // 
            this.chkCancelActiveSchChanges.AutoSize = true;
            this.chkCancelActiveSchChanges.Location = new System.Drawing.Point(462, 29);
            this.chkCancelActiveSchChanges.Name = "chkCancelActiveSchChanges";
            this.chkCancelActiveSchChanges.Size = new System.Drawing.Size(15, 14);
            this.chkCancelActiveSchChanges.TabIndex = 50;
            this.chkCancelActiveSchChanges.UseVisualStyleBackColor = true;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(22, 30);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(52, 13);
            this.label63.TabIndex = 48;
            this.label63.Text = "Schedule";
            // 
            // tpEvents
            // 
            this.tpEvents.Controls.Add(this.gbPendingEvents);
            this.tpEvents.Controls.Add(this.gbEvents);
            this.tpEvents.Location = new System.Drawing.Point(4, 22);
            this.tpEvents.Name = "tpEvents";
            this.tpEvents.Padding = new System.Windows.Forms.Padding(3);
            this.tpEvents.Size = new System.Drawing.Size(735, 362);
            this.tpEvents.TabIndex = 21;
            this.tpEvents.Text = "Events";
            this.tpEvents.UseVisualStyleBackColor = true;
            // 
            // gbPendingEvents
            // 
            this.gbPendingEvents.Controls.Add(this.gdPending);
            this.gbPendingEvents.Location = new System.Drawing.Point(3, 205);
            this.gbPendingEvents.Name = "gbPendingEvents";
            this.gbPendingEvents.Size = new System.Drawing.Size(726, 151);
            this.gbPendingEvents.TabIndex = 1;
            this.gbPendingEvents.TabStop = false;
            this.gbPendingEvents.Text = "Pending Events";
            // 
            // gdPending
            // 
            this.gdPending.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdPending.Location = new System.Drawing.Point(7, 19);
            this.gdPending.Name = "gdPending";
            this.gdPending.ReadOnly = true;
            this.gdPending.Size = new System.Drawing.Size(713, 126);
            this.gdPending.TabIndex = 0;
            // 
            // gbEvents
            // 
            this.gbEvents.Controls.Add(this.dtpTodate);
            this.gbEvents.Controls.Add(this.lblTodate);
            this.gbEvents.Controls.Add(this.dtpFromDate);
            this.gbEvents.Controls.Add(this.lblFromDate);
            this.gbEvents.Controls.Add(this.gdEvents);
            this.gbEvents.Location = new System.Drawing.Point(3, 6);
            this.gbEvents.Name = "gbEvents";
            this.gbEvents.Size = new System.Drawing.Size(726, 193);
            this.gbEvents.TabIndex = 0;
            this.gbEvents.TabStop = false;
            this.gbEvents.Text = "Events";
            // 
            // dtpTodate
            // 
            this.dtpTodate.CustomFormat = "MM/dd/yyyy HH:mm";
            this.dtpTodate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTodate.Location = new System.Drawing.Point(467, 12);
            this.dtpTodate.Name = "dtpTodate";
            this.dtpTodate.Size = new System.Drawing.Size(145, 20);
            this.dtpTodate.TabIndex = 4;
            // 
            // lblTodate
            // 
            this.lblTodate.AutoSize = true;
            this.lblTodate.Location = new System.Drawing.Point(403, 18);
            this.lblTodate.Name = "lblTodate";
            this.lblTodate.Size = new System.Drawing.Size(46, 13);
            this.lblTodate.TabIndex = 3;
            this.lblTodate.Text = "To Date";
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CustomFormat = "MM/dd/yyyy HH:mm";
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromDate.Location = new System.Drawing.Point(138, 12);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(186, 20);
            this.dtpFromDate.TabIndex = 2;
            // 
            // lblFromDate
            // 
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.Location = new System.Drawing.Point(76, 18);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(56, 13);
            this.lblFromDate.TabIndex = 1;
            this.lblFromDate.Text = "From Date";
            // 
            // gdEvents
            // 
            this.gdEvents.AllowUserToAddRows = false;
            this.gdEvents.AllowUserToDeleteRows = false;
            this.gdEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdEvents.Location = new System.Drawing.Point(7, 38);
            this.gdEvents.Name = "gdEvents";
            this.gdEvents.ReadOnly = true;
            this.gdEvents.Size = new System.Drawing.Size(713, 149);
            this.gdEvents.TabIndex = 0;
            // 
            // tpAuditLog
            // 
            this.tpAuditLog.Controls.Add(this.gbAudit);
            this.tpAuditLog.Location = new System.Drawing.Point(4, 22);
            this.tpAuditLog.Name = "tpAuditLog";
            this.tpAuditLog.Padding = new System.Windows.Forms.Padding(3);
            this.tpAuditLog.Size = new System.Drawing.Size(735, 362);
            this.tpAuditLog.TabIndex = 22;
            this.tpAuditLog.Text = "Audit Log";
            this.tpAuditLog.UseVisualStyleBackColor = true;
            // 
            // gbAudit
            // 
            this.gbAudit.Controls.Add(this.dtpAuditTo);
            this.gbAudit.Controls.Add(this.label64);
            this.gbAudit.Controls.Add(this.dtpAuditFrom);
            this.gbAudit.Controls.Add(this.label65);
            this.gbAudit.Controls.Add(this.gdAuditLog);
            this.gbAudit.Location = new System.Drawing.Point(6, 6);
            this.gbAudit.Name = "gbAudit";
            this.gbAudit.Size = new System.Drawing.Size(726, 350);
            this.gbAudit.TabIndex = 1;
            this.gbAudit.TabStop = false;
            this.gbAudit.Text = "Audit Log";
            // 
            // dtpAuditTo
            // 
            this.dtpAuditTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpAuditTo.Location = new System.Drawing.Point(467, 12);
            this.dtpAuditTo.Name = "dtpAuditTo";
            this.dtpAuditTo.Size = new System.Drawing.Size(145, 20);
            this.dtpAuditTo.TabIndex = 4;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(403, 18);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(46, 13);
            this.label64.TabIndex = 3;
            this.label64.Text = "To Date";
            // 
            // dtpAuditFrom
            // 
            this.dtpAuditFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpAuditFrom.Location = new System.Drawing.Point(138, 12);
            this.dtpAuditFrom.Name = "dtpAuditFrom";
            this.dtpAuditFrom.Size = new System.Drawing.Size(145, 20);
            this.dtpAuditFrom.TabIndex = 2;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(76, 18);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(56, 13);
            this.label65.TabIndex = 1;
            this.label65.Text = "From Date";
            // 
            // gdAuditLog
            // 
            this.gdAuditLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdAuditLog.Location = new System.Drawing.Point(7, 38);
            this.gdAuditLog.Name = "gdAuditLog";
            this.gdAuditLog.ReadOnly = true;
            this.gdAuditLog.Size = new System.Drawing.Size(713, 306);
            this.gdAuditLog.TabIndex = 0;
            // 
            // tpFindUsage
            // 
            this.tpFindUsage.Controls.Add(this.label68);
            this.tpFindUsage.Controls.Add(this.cboAGUsage);
            this.tpFindUsage.Controls.Add(this.label67);
            this.tpFindUsage.Controls.Add(this.cboTSUsage);
            this.tpFindUsage.Controls.Add(this.gbAccessGroupUsage);
            this.tpFindUsage.Controls.Add(this.gbTimeScheduleUsage);
            this.tpFindUsage.Controls.Add(this.groupBox2);
            this.tpFindUsage.Controls.Add(this.label66);
            this.tpFindUsage.Controls.Add(this.cboFindUsagePanel);
            this.tpFindUsage.Location = new System.Drawing.Point(4, 22);
            this.tpFindUsage.Name = "tpFindUsage";
            this.tpFindUsage.Padding = new System.Windows.Forms.Padding(3);
            this.tpFindUsage.Size = new System.Drawing.Size(735, 362);
            this.tpFindUsage.TabIndex = 23;
            this.tpFindUsage.Text = "Find Usage";
            this.tpFindUsage.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(506, 16);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(22, 13);
            this.label68.TabIndex = 22;
            this.label68.Text = "AG";
            // 
            // cboAGUsage
            // 
            this.cboAGUsage.FormattingEnabled = true;
            this.cboAGUsage.Location = new System.Drawing.Point(534, 13);
            this.cboAGUsage.Name = "cboAGUsage";
            this.cboAGUsage.Size = new System.Drawing.Size(182, 21);
            this.cboAGUsage.TabIndex = 21;
            this.cboAGUsage.SelectedIndexChanged += new System.EventHandler(this.cboAGUsage_SelectedIndexChanged);
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(239, 18);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(78, 13);
            this.label67.TabIndex = 20;
            this.label67.Text = "Time Schedule";
            // 
            // cboTSUsage
            // 
            this.cboTSUsage.FormattingEnabled = true;
            this.cboTSUsage.Location = new System.Drawing.Point(317, 13);
            this.cboTSUsage.Name = "cboTSUsage";
            this.cboTSUsage.Size = new System.Drawing.Size(183, 21);
            this.cboTSUsage.TabIndex = 19;
            this.cboTSUsage.SelectedIndexChanged += new System.EventHandler(this.cboTSUsage_SelectedIndexChanged);
            // 
            // gbAccessGroupUsage
            // 
            this.gbAccessGroupUsage.Controls.Add(this.gdAGUsage);
            this.gbAccessGroupUsage.Location = new System.Drawing.Point(19, 253);
            this.gbAccessGroupUsage.Name = "gbAccessGroupUsage";
            this.gbAccessGroupUsage.Size = new System.Drawing.Size(697, 100);
            this.gbAccessGroupUsage.TabIndex = 18;
            this.gbAccessGroupUsage.TabStop = false;
            this.gbAccessGroupUsage.Text = "Access Group Usage";
            // 
            // gdAGUsage
            // 
            this.gdAGUsage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdAGUsage.Location = new System.Drawing.Point(11, 20);
            this.gdAGUsage.Name = "gdAGUsage";
            this.gdAGUsage.ReadOnly = true;
            this.gdAGUsage.Size = new System.Drawing.Size(680, 74);
            this.gdAGUsage.TabIndex = 0;
            // 
            // gbTimeScheduleUsage
            // 
            this.gbTimeScheduleUsage.Controls.Add(this.gdTimeScheduleUsage);
            this.gbTimeScheduleUsage.Location = new System.Drawing.Point(19, 146);
            this.gbTimeScheduleUsage.Name = "gbTimeScheduleUsage";
            this.gbTimeScheduleUsage.Size = new System.Drawing.Size(697, 100);
            this.gbTimeScheduleUsage.TabIndex = 17;
            this.gbTimeScheduleUsage.TabStop = false;
            this.gbTimeScheduleUsage.Text = "Time Schedule Usage";
            // 
            // gdTimeScheduleUsage
            // 
            this.gdTimeScheduleUsage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdTimeScheduleUsage.Location = new System.Drawing.Point(11, 20);
            this.gdTimeScheduleUsage.Name = "gdTimeScheduleUsage";
            this.gdTimeScheduleUsage.ReadOnly = true;
            this.gdTimeScheduleUsage.Size = new System.Drawing.Size(680, 74);
            this.gdTimeScheduleUsage.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gdFindUsageCount);
            this.groupBox2.Location = new System.Drawing.Point(19, 42);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(697, 100);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Usage Counts";
            // 
            // gdFindUsageCount
            // 
            this.gdFindUsageCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdFindUsageCount.Location = new System.Drawing.Point(6, 19);
            this.gdFindUsageCount.Name = "gdFindUsageCount";
            this.gdFindUsageCount.ReadOnly = true;
            this.gdFindUsageCount.Size = new System.Drawing.Size(685, 75);
            this.gdFindUsageCount.TabIndex = 0;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(16, 16);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(34, 13);
            this.label66.TabIndex = 15;
            this.label66.Text = "Panel";
            // 
            // cboFindUsagePanel
            // 
            this.cboFindUsagePanel.FormattingEnabled = true;
            this.cboFindUsagePanel.Location = new System.Drawing.Point(51, 13);
            this.cboFindUsagePanel.Name = "cboFindUsagePanel";
            this.cboFindUsagePanel.Size = new System.Drawing.Size(183, 21);
            this.cboFindUsagePanel.TabIndex = 14;
            this.cboFindUsagePanel.SelectedIndexChanged += new System.EventHandler(this.cboFindUsagePanel_SelectedIndexChanged);
            // 
            // tpLockDownStatus
            // 
            this.tpLockDownStatus.Controls.Add(this.gdLockdownStatus);
            this.tpLockDownStatus.Location = new System.Drawing.Point(4, 22);
            this.tpLockDownStatus.Name = "tpLockDownStatus";
            this.tpLockDownStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tpLockDownStatus.Size = new System.Drawing.Size(735, 362);
            this.tpLockDownStatus.TabIndex = 24;
            this.tpLockDownStatus.Text = "Lockdown Status";
            this.tpLockDownStatus.UseVisualStyleBackColor = true;
            // 
            // gdLockdownStatus
            // 
            this.gdLockdownStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdLockdownStatus.Location = new System.Drawing.Point(8, 42);
            this.gdLockdownStatus.Name = "gdLockdownStatus";
            this.gdLockdownStatus.Size = new System.Drawing.Size(719, 303);
            this.gdLockdownStatus.TabIndex = 0;
            // 
            // tpPanelStatus
            // 
            this.tpPanelStatus.Controls.Add(this.gdPanelStatus);
            this.tpPanelStatus.Location = new System.Drawing.Point(4, 22);
            this.tpPanelStatus.Name = "tpPanelStatus";
            this.tpPanelStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tpPanelStatus.Size = new System.Drawing.Size(735, 362);
            this.tpPanelStatus.TabIndex = 25;
            this.tpPanelStatus.Text = "Panel Status";
            this.tpPanelStatus.UseVisualStyleBackColor = true;
            // 
            // gdPanelStatus
            // 
            this.gdPanelStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdPanelStatus.Location = new System.Drawing.Point(8, 42);
            this.gdPanelStatus.Name = "gdPanelStatus";
            this.gdPanelStatus.Size = new System.Drawing.Size(719, 303);
            this.gdPanelStatus.TabIndex = 1;
            // 
            // tpGatewaysStatus
            // 
            this.tpGatewaysStatus.Controls.Add(this.gdGatewaysStatus);
            this.tpGatewaysStatus.Location = new System.Drawing.Point(4, 22);
            this.tpGatewaysStatus.Name = "tpGatewaysStatus";
            this.tpGatewaysStatus.Size = new System.Drawing.Size(735, 362);
            this.tpGatewaysStatus.TabIndex = 26;
            this.tpGatewaysStatus.Text = "Gateways Status";
            this.tpGatewaysStatus.UseVisualStyleBackColor = true;
            // 
            // gdGatewaysStatus
            // 
            this.gdGatewaysStatus.Location = new System.Drawing.Point(8, 40);
            this.gdGatewaysStatus.Name = "gdGatewaysStatus";
            this.gdGatewaysStatus.Size = new System.Drawing.Size(719, 305);
            this.gdGatewaysStatus.TabIndex = 0;
            // 
            // tpLocksStatus
            // 
            this.tpLocksStatus.Controls.Add(this.gdLocksStatus);
            this.tpLocksStatus.Location = new System.Drawing.Point(4, 22);
            this.tpLocksStatus.Name = "tpLocksStatus";
            this.tpLocksStatus.Size = new System.Drawing.Size(735, 362);
            this.tpLocksStatus.TabIndex = 27;
            this.tpLocksStatus.Text = "Locks Status";
            this.tpLocksStatus.UseVisualStyleBackColor = true;
            this.tpLocksStatus.Visible = false;
            // 
            // gdLocksStatus
            // 
            this.gdLocksStatus.Location = new System.Drawing.Point(7, 40);
            this.gdLocksStatus.Name = "gdLocksStatus";
            this.gdLocksStatus.Size = new System.Drawing.Size(719, 305);
            this.gdLocksStatus.TabIndex = 1;
            // 
            // tpDeviceStatus
            // 
            this.tpDeviceStatus.Controls.Add(this.dgDeviceStatus);
            this.tpDeviceStatus.Location = new System.Drawing.Point(4, 22);
            this.tpDeviceStatus.Name = "tpDeviceStatus";
            this.tpDeviceStatus.Size = new System.Drawing.Size(735, 362);
            this.tpDeviceStatus.TabIndex = 28;
            this.tpDeviceStatus.Text = "Device Status";
            this.tpDeviceStatus.UseVisualStyleBackColor = true;
            this.tpDeviceStatus.Visible = false;
            // 
            // dgDeviceStatus
            // 
            this.dgDeviceStatus.Location = new System.Drawing.Point(7, 40);
            this.dgDeviceStatus.Name = "dgDeviceStatus";
            this.dgDeviceStatus.Size = new System.Drawing.Size(719, 305);
            this.dgDeviceStatus.TabIndex = 1;
            // 
            // tpTelratixStatus
            // 
            this.tpTelratixStatus.Controls.Add(this.dgTelratixStatus);
            this.tpTelratixStatus.Location = new System.Drawing.Point(4, 22);
            this.tpTelratixStatus.Name = "tpTelratixStatus";
            this.tpTelratixStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tpTelratixStatus.Size = new System.Drawing.Size(735, 362);
            this.tpTelratixStatus.TabIndex = 29;
            this.tpTelratixStatus.Text = "Telratix Status";
            this.tpTelratixStatus.UseVisualStyleBackColor = true;
            // 
            // dgTelratixStatus
            // 
            this.dgTelratixStatus.Location = new System.Drawing.Point(7, 40);
            this.dgTelratixStatus.Name = "dgTelratixStatus";
            this.dgTelratixStatus.Size = new System.Drawing.Size(719, 305);
            this.dgTelratixStatus.TabIndex = 2;
            // 
            // tpFacilityMaps
            // 
            this.tpFacilityMaps.Controls.Add(this.pbFacilityMaps);
            this.tpFacilityMaps.Controls.Add(this.btnMapImport);
            this.tpFacilityMaps.Controls.Add(this.label69);
            this.tpFacilityMaps.Controls.Add(this.cboFacilityMaps);
            this.tpFacilityMaps.Location = new System.Drawing.Point(4, 22);
            this.tpFacilityMaps.Name = "tpFacilityMaps";
            this.tpFacilityMaps.Padding = new System.Windows.Forms.Padding(3);
            this.tpFacilityMaps.Size = new System.Drawing.Size(735, 362);
            this.tpFacilityMaps.TabIndex = 30;
            this.tpFacilityMaps.Text = "Facility Maps";
            this.tpFacilityMaps.UseVisualStyleBackColor = true;
            // 
            // pbFacilityMaps
            // 
            this.pbFacilityMaps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbFacilityMaps.Location = new System.Drawing.Point(91, 53);
            this.pbFacilityMaps.Name = "pbFacilityMaps";
            this.pbFacilityMaps.Size = new System.Drawing.Size(469, 260);
            this.pbFacilityMaps.TabIndex = 25;
            this.pbFacilityMaps.TabStop = false;
            // 
            // btnMapImport
            // 
            this.btnMapImport.Location = new System.Drawing.Point(91, 319);
            this.btnMapImport.Name = "btnMapImport";
            this.btnMapImport.Size = new System.Drawing.Size(75, 23);
            this.btnMapImport.TabIndex = 24;
            this.btnMapImport.Text = "Import";
            this.btnMapImport.UseVisualStyleBackColor = true;
            this.btnMapImport.Click += new System.EventHandler(this.btnMapImport_Click);
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(19, 29);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(68, 13);
            this.label69.TabIndex = 23;
            this.label69.Text = "Facility Maps";
            // 
            // cboFacilityMaps
            // 
            this.cboFacilityMaps.FormattingEnabled = true;
            this.cboFacilityMaps.Location = new System.Drawing.Point(91, 26);
            this.cboFacilityMaps.Name = "cboFacilityMaps";
            this.cboFacilityMaps.Size = new System.Drawing.Size(280, 21);
            this.cboFacilityMaps.TabIndex = 22;
            this.cboFacilityMaps.SelectedIndexChanged += new System.EventHandler(this.cboFacilityMaps_SelectedIndexChanged);
            // 
            // tpPivBadge
            // 
            this.tpPivBadge.Controls.Add(this.txtPersPivId);
            this.tpPivBadge.Controls.Add(this.label99);
            this.tpPivBadge.Controls.Add(this.label98);
            this.tpPivBadge.Controls.Add(this.txtPivOrgId);
            this.tpPivBadge.Controls.Add(this.numPivSeries);
            this.tpPivBadge.Controls.Add(this.label97);
            this.tpPivBadge.Controls.Add(this.numPivIssue);
            this.tpPivBadge.Controls.Add(this.label96);
            this.tpPivBadge.Controls.Add(this.label95);
            this.tpPivBadge.Controls.Add(this.cboPivPersOrg);
            this.tpPivBadge.Controls.Add(this.label93);
            this.tpPivBadge.Controls.Add(this.cboPivOrgCategory);
            this.tpPivBadge.Controls.Add(this.label94);
            this.tpPivBadge.Controls.Add(this.label92);
            this.tpPivBadge.Controls.Add(this.txtPivSiteNo);
            this.tpPivBadge.Controls.Add(this.txtPivAgencyCode);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo16);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo15);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo14);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo13);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo12);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo11);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo10);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo9);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo8);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo7);
            this.tpPivBadge.Controls.Add(this.label70);
            this.tpPivBadge.Controls.Add(this.label71);
            this.tpPivBadge.Controls.Add(this.label72);
            this.tpPivBadge.Controls.Add(this.label73);
            this.tpPivBadge.Controls.Add(this.label74);
            this.tpPivBadge.Controls.Add(this.label75);
            this.tpPivBadge.Controls.Add(this.label76);
            this.tpPivBadge.Controls.Add(this.label77);
            this.tpPivBadge.Controls.Add(this.label78);
            this.tpPivBadge.Controls.Add(this.label79);
            this.tpPivBadge.Controls.Add(this.txtPivBadge);
            this.tpPivBadge.Controls.Add(this.label80);
            this.tpPivBadge.Controls.Add(this.cboPivBadgeOpr);
            this.tpPivBadge.Controls.Add(this.label81);
            this.tpPivBadge.Controls.Add(this.label82);
            this.tpPivBadge.Controls.Add(this.label83);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo6);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo5);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo4);
            this.tpPivBadge.Controls.Add(this.label84);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo3);
            this.tpPivBadge.Controls.Add(this.label85);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo2);
            this.tpPivBadge.Controls.Add(this.label86);
            this.tpPivBadge.Controls.Add(this.cboPivAgNo1);
            this.tpPivBadge.Controls.Add(this.label87);
            this.tpPivBadge.Controls.Add(this.txtPivMI);
            this.tpPivBadge.Controls.Add(this.label88);
            this.tpPivBadge.Controls.Add(this.txtPivLastName);
            this.tpPivBadge.Controls.Add(this.label90);
            this.tpPivBadge.Controls.Add(this.label91);
            this.tpPivBadge.Controls.Add(this.txtPivFirstName);
            this.tpPivBadge.Location = new System.Drawing.Point(4, 22);
            this.tpPivBadge.Name = "tpPivBadge";
            this.tpPivBadge.Padding = new System.Windows.Forms.Padding(3);
            this.tpPivBadge.Size = new System.Drawing.Size(735, 362);
            this.tpPivBadge.TabIndex = 31;
            this.tpPivBadge.Text = "PIV Operations";
            this.tpPivBadge.UseVisualStyleBackColor = true;
            // 
            // txtPersPivId
            // 
            this.txtPersPivId.Location = new System.Drawing.Point(96, 64);
            this.txtPersPivId.Name = "txtPersPivId";
            this.txtPersPivId.Size = new System.Drawing.Size(283, 20);
            this.txtPersPivId.TabIndex = 113;
            this.txtPersPivId.Text = "0";
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(16, 67);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(60, 13);
            this.label99.TabIndex = 112;
            this.label99.Text = "PersPIV Id:";
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(402, 43);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(39, 13);
            this.label98.TabIndex = 111;
            this.label98.Text = "Org Id:";
            // 
            // txtPivOrgId
            // 
            this.txtPivOrgId.Location = new System.Drawing.Point(482, 40);
            this.txtPivOrgId.Name = "txtPivOrgId";
            this.txtPivOrgId.Size = new System.Drawing.Size(84, 20);
            this.txtPivOrgId.TabIndex = 110;
            this.txtPivOrgId.Text = "0";
            // 
            // numPivSeries
            // 
            this.numPivSeries.Location = new System.Drawing.Point(639, 16);
            this.numPivSeries.Name = "numPivSeries";
            this.numPivSeries.Size = new System.Drawing.Size(88, 20);
            this.numPivSeries.TabIndex = 109;
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(572, 18);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(67, 13);
            this.label97.TabIndex = 108;
            this.label97.Text = "Cred. Series:";
            // 
            // numPivIssue
            // 
            this.numPivIssue.Location = new System.Drawing.Point(482, 15);
            this.numPivIssue.Name = "numPivIssue";
            this.numPivIssue.Size = new System.Drawing.Size(84, 20);
            this.numPivIssue.TabIndex = 105;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(402, 18);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(52, 13);
            this.label96.TabIndex = 106;
            this.label96.Text = "Re-Issue:";
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(572, 43);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(53, 13);
            this.label95.TabIndex = 104;
            this.label95.Text = "Pers/Org:";
            // 
            // cboPivPersOrg
            // 
            this.cboPivPersOrg.FormattingEnabled = true;
            this.cboPivPersOrg.Location = new System.Drawing.Point(639, 40);
            this.cboPivPersOrg.Name = "cboPivPersOrg";
            this.cboPivPersOrg.Size = new System.Drawing.Size(88, 21);
            this.cboPivPersOrg.TabIndex = 103;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(402, 69);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(72, 13);
            this.label93.TabIndex = 102;
            this.label93.Text = "Org Category:";
            // 
            // cboPivOrgCategory
            // 
            this.cboPivOrgCategory.FormattingEnabled = true;
            this.cboPivOrgCategory.Location = new System.Drawing.Point(482, 66);
            this.cboPivOrgCategory.Name = "cboPivOrgCategory";
            this.cboPivOrgCategory.Size = new System.Drawing.Size(157, 21);
            this.cboPivOrgCategory.TabIndex = 101;
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(224, 17);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(45, 13);
            this.label94.TabIndex = 100;
            this.label94.Text = "Site No:";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(16, 17);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(74, 13);
            this.label92.TabIndex = 100;
            this.label92.Text = "Agency Code:";
            // 
            // txtPivSiteNo
            // 
            this.txtPivSiteNo.Location = new System.Drawing.Point(275, 14);
            this.txtPivSiteNo.Name = "txtPivSiteNo";
            this.txtPivSiteNo.Size = new System.Drawing.Size(104, 20);
            this.txtPivSiteNo.TabIndex = 99;
            this.txtPivSiteNo.Text = "0";
            // 
            // txtPivAgencyCode
            // 
            this.txtPivAgencyCode.Location = new System.Drawing.Point(96, 13);
            this.txtPivAgencyCode.Name = "txtPivAgencyCode";
            this.txtPivAgencyCode.Size = new System.Drawing.Size(122, 20);
            this.txtPivAgencyCode.TabIndex = 99;
            this.txtPivAgencyCode.Text = "0";
            // 
            // cboPivAgNo16
            // 
            this.cboPivAgNo16.FormattingEnabled = true;
            this.cboPivAgNo16.Location = new System.Drawing.Point(482, 328);
            this.cboPivAgNo16.Name = "cboPivAgNo16";
            this.cboPivAgNo16.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo16.TabIndex = 98;
            // 
            // cboPivAgNo15
            // 
            this.cboPivAgNo15.FormattingEnabled = true;
            this.cboPivAgNo15.Location = new System.Drawing.Point(482, 302);
            this.cboPivAgNo15.Name = "cboPivAgNo15";
            this.cboPivAgNo15.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo15.TabIndex = 97;
            // 
            // cboPivAgNo14
            // 
            this.cboPivAgNo14.FormattingEnabled = true;
            this.cboPivAgNo14.Location = new System.Drawing.Point(482, 276);
            this.cboPivAgNo14.Name = "cboPivAgNo14";
            this.cboPivAgNo14.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo14.TabIndex = 96;
            // 
            // cboPivAgNo13
            // 
            this.cboPivAgNo13.FormattingEnabled = true;
            this.cboPivAgNo13.Location = new System.Drawing.Point(482, 251);
            this.cboPivAgNo13.Name = "cboPivAgNo13";
            this.cboPivAgNo13.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo13.TabIndex = 95;
            // 
            // cboPivAgNo12
            // 
            this.cboPivAgNo12.FormattingEnabled = true;
            this.cboPivAgNo12.Location = new System.Drawing.Point(482, 225);
            this.cboPivAgNo12.Name = "cboPivAgNo12";
            this.cboPivAgNo12.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo12.TabIndex = 94;
            // 
            // cboPivAgNo11
            // 
            this.cboPivAgNo11.FormattingEnabled = true;
            this.cboPivAgNo11.Location = new System.Drawing.Point(482, 199);
            this.cboPivAgNo11.Name = "cboPivAgNo11";
            this.cboPivAgNo11.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo11.TabIndex = 93;
            // 
            // cboPivAgNo10
            // 
            this.cboPivAgNo10.FormattingEnabled = true;
            this.cboPivAgNo10.Location = new System.Drawing.Point(482, 174);
            this.cboPivAgNo10.Name = "cboPivAgNo10";
            this.cboPivAgNo10.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo10.TabIndex = 92;
            // 
            // cboPivAgNo9
            // 
            this.cboPivAgNo9.FormattingEnabled = true;
            this.cboPivAgNo9.Location = new System.Drawing.Point(482, 147);
            this.cboPivAgNo9.Name = "cboPivAgNo9";
            this.cboPivAgNo9.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo9.TabIndex = 91;
            // 
            // cboPivAgNo8
            // 
            this.cboPivAgNo8.FormattingEnabled = true;
            this.cboPivAgNo8.Location = new System.Drawing.Point(482, 120);
            this.cboPivAgNo8.Name = "cboPivAgNo8";
            this.cboPivAgNo8.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo8.TabIndex = 90;
            // 
            // cboPivAgNo7
            // 
            this.cboPivAgNo7.FormattingEnabled = true;
            this.cboPivAgNo7.Location = new System.Drawing.Point(482, 93);
            this.cboPivAgNo7.Name = "cboPivAgNo7";
            this.cboPivAgNo7.Size = new System.Drawing.Size(245, 21);
            this.cboPivAgNo7.TabIndex = 89;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(402, 331);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(49, 13);
            this.label70.TabIndex = 87;
            this.label70.Text = "AgNo16:";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(402, 230);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(49, 13);
            this.label71.TabIndex = 88;
            this.label71.Text = "AgNo12:";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(402, 305);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(49, 13);
            this.label72.TabIndex = 85;
            this.label72.Text = "AgNo15:";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(402, 203);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(49, 13);
            this.label73.TabIndex = 86;
            this.label73.Text = "AgNo11:";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(402, 280);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(49, 13);
            this.label74.TabIndex = 83;
            this.label74.Text = "AgNo14:";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(402, 178);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(49, 13);
            this.label75.TabIndex = 84;
            this.label75.Text = "AgNo10:";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(402, 255);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(49, 13);
            this.label76.TabIndex = 81;
            this.label76.Text = "AgNo13:";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(402, 152);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(43, 13);
            this.label77.TabIndex = 82;
            this.label77.Text = "AgNo9:";
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(402, 124);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(43, 13);
            this.label78.TabIndex = 80;
            this.label78.Text = "AgNo8:";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(402, 98);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(43, 13);
            this.label79.TabIndex = 79;
            this.label79.Text = "AgNo7:";
            // 
            // txtPivBadge
            // 
            this.txtPivBadge.Location = new System.Drawing.Point(96, 39);
            this.txtPivBadge.Name = "txtPivBadge";
            this.txtPivBadge.Size = new System.Drawing.Size(283, 20);
            this.txtPivBadge.TabIndex = 78;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(16, 330);
            this.label80.Name = "label80";
        }
    }
}
