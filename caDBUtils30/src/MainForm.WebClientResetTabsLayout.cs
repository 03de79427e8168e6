/*
 * Configures the web client shortcut and Reset tab controls, the toolbar and context menu, and
 * form properties, then resumes layout on the form's containers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;
using caDBUtils30.Properties;
using VelriRex.Database;
using VelriRex.KnownObjects;
using System.Data.SqlClient;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using VelriRex.Logging;


namespace caDBUtils30
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The closing ResumeLayout and EndInit calls come after all control properties here, so
        /// layout runs once on the finished settings.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            groupBox2.Location        = new System.Drawing.Point(6, 6);
            groupBox2.Name            = "groupBox2";
            groupBox2.TabStop         = false;
            groupBox2.TabIndex        = 31;
            groupBox2.Size            = new System.Drawing.Size(518, 96);
            groupBox2.Text            = "Web Client Shortcut";

            txtShortcutName.Location  = new System.Drawing.Point(104, 70);
            txtShortcutName.Name      = "txtShortcutName";
            txtShortcutName.MaxLength = 200;
            txtShortcutName.TabIndex  = 37;
            txtShortcutName.Size      = new System.Drawing.Size(230, 20);

            label65.AutoSize          = true;
            label65.Size              = new System.Drawing.Size(75+9, 13);
            label65.Name              = "label65";
            label65.TabIndex          = 38;
            label65.Text              = "Shortcut Name :";
            label65.Location          = new System.Drawing.Point(11, 73);

            txtSiteName.Location      = new System.Drawing.Point(104, 44);
            txtSiteName.Name          = "txtSiteName";
            txtSiteName.MaxLength     = 100;
            txtSiteName.TabIndex      = 35;
            txtSiteName.Size          = new System.Drawing.Size(230, 20);
            txtSiteName.Text          = "CardAccess4Kweb";

            label64.Text              = "Site Name :";
            label64.AutoSize          = true;
            label64.Size              = new System.Drawing.Size(62, 13);
            label64.Name              = "label64";
            label64.Location          = new System.Drawing.Point(11, 47);
            label64.TabIndex          = 36;

            txtHostIP.Location        = new System.Drawing.Point(104, 18);
            txtHostIP.Name            = "txtHostIP";
            txtHostIP.Size            = new System.Drawing.Size(230, 20);
            txtHostIP.MaxLength       = 15;
            txtHostIP.TabIndex        = 33;

            label63.AutoSize          = true;
            label63.Name              = "label63";
            label63.Size              = new System.Drawing.Size(48, 13);
            label63.TabIndex          = 34;
            label63.Text              = "Host IP :";
            label63.Location          = new System.Drawing.Point(11, 21);

            btnCreateShortcut.Font    = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCreateShortcut.Name    = "btnCreateShortcut";
            btnCreateShortcut.TabIndex = 32;
            btnCreateShortcut.Text    = "Create Shortcut";
            btnCreateShortcut.Location = new System.Drawing.Point(351, 17);
            btnCreateShortcut.Size     = new System.Drawing.Size(71, 72);
            btnCreateShortcut.UseVisualStyleBackColor = true;
            btnCreateShortcut.Anchor  = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnCreateShortcut.BackColor = System.Drawing.Color.LightCyan;
            btnCreateShortcut.Click  += new System.EventHandler(this.btnCreateShortcut_Click);


  
            this.tpReset.Controls.Add(this.groupBox7);
            this.tpReset.Controls.Add(this.groupBox6);
            this.tpReset.Controls.Add(this.groupBox5);
            this.tpReset.Controls.Add(this.groupBox4);
            this.tpReset.Controls.Add(this.groupBox3);
            this.tpReset.Location = new System.Drawing.Point(4, 22);
            this.tpReset.Name = "tpReset";
            this.tpReset.Size = new System.Drawing.Size(529, 575);
            this.tpReset.TabIndex = 3;
            this.tpReset.Text = "Reset";
            this.tpReset.UseVisualStyleBackColor = true;

            this.groupBox7.Controls.Add(this.rdoTelratix);
            this.groupBox7.Controls.Add(this.rdoScript);
            this.groupBox7.Controls.Add(this.chkAssignThisPc2);
            this.groupBox7.Controls.Add(this.txtNewScriptSvrName);
            this.groupBox7.Controls.Add(this.label84);
            this.groupBox7.Controls.Add(this.cboOrgScriptServerName);
            this.groupBox7.Controls.Add(this.label85);
            this.groupBox7.Controls.Add(this.label86);
            this.groupBox7.Controls.Add(this.buttonChangeScriptServer);
            this.groupBox7.Location = new System.Drawing.Point(17, 367);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(486, 147);
            this.groupBox7.TabIndex = 44;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Change Script/Telratix Server UNC";

            this.rdoTelratix.AutoSize = true;
            this.rdoTelratix.Location = new System.Drawing.Point(249, 45);
            this.rdoTelratix.Name = "rdoTelratix";
            this.rdoTelratix.Size = new System.Drawing.Size(91, 17);
            this.rdoTelratix.TabIndex = 42;
            this.rdoTelratix.Text = "Telratix Server";
            this.rdoTelratix.UseVisualStyleBackColor = true;

            this.rdoScript.AutoSize = true;
            this.rdoScript.Checked = true;
            this.rdoScript.Location = new System.Drawing.Point(147, 45);
            this.rdoScript.Name = "rdoScript";
            this.rdoScript.Size = new System.Drawing.Size(86, 17);
            this.rdoScript.TabIndex = 42;
            this.rdoScript.TabStop = true;
            this.rdoScript.Text = "Script Server";
            this.rdoScript.UseVisualStyleBackColor = true;
            this.rdoScript.CheckedChanged += new System.EventHandler(this.rdoScript_CheckedChanged);
            this.chkAssignThisPc2.AutoSize = true;
            this.chkAssignThisPc2.Location = new System.Drawing.Point(147, 121);
            this.chkAssignThisPc2.Name = "chkAssignThisPc2";
            this.chkAssignThisPc2.Size = new System.Drawing.Size(96, 17);
            this.chkAssignThisPc2.TabIndex = 41;
            this.chkAssignThisPc2.Text = "Assign This Pc";
            this.chkAssignThisPc2.UseVisualStyleBackColor = true;
            this.chkAssignThisPc2.CheckedChanged += new System.EventHandler(this.chkAssignThisPc2_CheckedChanged);
            this.txtNewScriptSvrName.Location = new System.Drawing.Point(147, 95);
            this.txtNewScriptSvrName.Name = "txtNewScriptSvrName";
            this.txtNewScriptSvrName.Size = new System.Drawing.Size(211, 20);
            this.txtNewScriptSvrName.TabIndex = 40;
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(22, 98);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(66, 13);
            this.label84.TabIndex = 0;
            this.label84.Text = "Changed To";
            this.cboOrgScriptServerName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrgScriptServerName.FormattingEnabled = true;
            this.cboOrgScriptServerName.Location = new System.Drawing.Point(147, 68);
            this.cboOrgScriptServerName.Name = "cboOrgScriptServerName";
            this.cboOrgScriptServerName.Size = new System.Drawing.Size(211, 21);
            this.cboOrgScriptServerName.TabIndex = 39;
            this.cboOrgScriptServerName.DropDown += new System.EventHandler(this.cboOrgScriptServerName_DropDown);
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(22, 71);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(99, 13);
            this.label85.TabIndex = 0;
            this.label85.Text = "Script Server Name";
            this.label86.ForeColor = System.Drawing.Color.Red;
            this.label86.Location = new System.Drawing.Point(18, 20);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(449, 31);
            this.label86.TabIndex = 0;
            this.label86.Text = "This feature should be used to change Script or Telratix server UNC name when "
                                 + "changing computer name or when restore database from another computer.";
            this.buttonChangeScriptServer.Location = new System.Drawing.Point(384, 93);
            this.buttonChangeScriptServer.Name = "buttonChangeScriptServer";
            this.buttonChangeScriptServer.Size = new System.Drawing.Size(82, 23);
            this.buttonChangeScriptServer.TabIndex = 38;
            this.buttonChangeScriptServer.Text = "Apply";
            this.buttonChangeScriptServer.UseVisualStyleBackColor = true;
            this.buttonChangeScriptServer.Click += new System.EventHandler(this.buttonChangeScriptServer_Click);



            this.groupBox6.Controls.Add(this.label82);
            this.groupBox6.Controls.Add(this.btnResetArchiveSettings);
            this.groupBox6.Location = new System.Drawing.Point(17, 275);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(486, 86);
            this.groupBox6.TabIndex = 43;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Reset Archive Settings";

            this.label82.ForeColor = System.Drawing.Color.Red;
            this.label82.Location = new System.Drawing.Point(17, 16);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(449, 31);
            this.label82.TabIndex = 42;
            this.label82.Text = "This feature should be used to reset archive settings when restore"
                                 + " database from another computer.";
            this.btnResetArchiveSettings.Location = new System.Drawing.Point(384, 50);
            this.btnResetArchiveSettings.Name = "btnResetArchiveSettings";
            this.btnResetArchiveSettings.Size = new System.Drawing.Size(82, 23);
            this.btnResetArchiveSettings.TabIndex = 38;
            this.btnResetArchiveSettings.Text = "Apply";
            this.btnResetArchiveSettings.UseVisualStyleBackColor = true;
            this.btnResetArchiveSettings.Click += new System.EventHandler(this.btnResetArchiveSettings_Click);

            this.groupBox5.Controls.Add(this.label77);
            this.groupBox5.Controls.Add(this.buttonResetAD);
            this.groupBox5.Location = new System.Drawing.Point(17, 19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(486, 52);
            this.groupBox5.TabIndex = 42;
            this.groupBox5.TabStop = false;

            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(22, 24);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(154, 13);
            this.label77.TabIndex = 0;
            this.label77.Text = "Reset Active Directory Settings";


            this.buttonResetAD.Location = new System.Drawing.Point(384, 19);
            this.buttonResetAD.Name = "buttonResetAD";
            this.buttonResetAD.Size = new System.Drawing.Size(82, 23);
            this.buttonResetAD.TabIndex = 37;
            this.buttonResetAD.Text = "Reset";
            this.buttonResetAD.UseVisualStyleBackColor = true;
            this.buttonResetAD.Click += new System.EventHandler(this.buttonResetAD_Click);



            this.groupBox4.Controls.Add(this.label76);
            this.groupBox4.Controls.Add(this.cboStations);
            this.groupBox4.Controls.Add(this.buttonResetWs);
            this.groupBox4.Location = new System.Drawing.Point(17, 77);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(486, 56);
            this.groupBox4.TabIndex = 41;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Reset WorkStation Login";

            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(22, 22);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(93, 13);
            this.label76.TabIndex = 0;
            this.label76.Text = "Workstation name";

            this.cboStations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStations.FormattingEnabled = true;
            this.cboStations.Location = new System.Drawing.Point(147, 19);
            this.cboStations.Name = "cboStations";
            this.cboStations.Size = new System.Drawing.Size(211, 21);
            this.cboStations.TabIndex = 39;
            this.cboStations.DropDown += new System.EventHandler(this.cboStations_DropDown);

            this.buttonResetWs.Location = new System.Drawing.Point(384, 17);
            this.buttonResetWs.Name = "buttonResetWs";
            this.buttonResetWs.Size = new System.Drawing.Size(82, 23);
            this.buttonResetWs.TabIndex = 38;
            this.buttonResetWs.Text = "Reset";
            this.buttonResetWs.UseVisualStyleBackColor = true;
            this.buttonResetWs.Click += new System.EventHandler(this.buttonResetWs_Click);


            this.groupBox3.Controls.Add(this.chkAssignThisPc);
            this.groupBox3.Controls.Add(this.txtNewComSvrName);
            this.groupBox3.Controls.Add(this.label79);
            this.groupBox3.Controls.Add(this.cboOrgComServerName);
            this.groupBox3.Controls.Add(this.label78);
            this.groupBox3.Controls.Add(this.label75);
            this.groupBox3.Controls.Add(this.buttonChangeComServer);
            this.groupBox3.Location = new System.Drawing.Point(17, 139);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(486, 130);
            this.groupBox3.TabIndex = 40;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Change Com Server UNC";

            this.chkAssignThisPc.AutoSize = true;
            this.chkAssignThisPc.Location = new System.Drawing.Point(147, 104);
            this.chkAssignThisPc.Name = "chkAssignThisPc";
            this.chkAssignThisPc.Size = new System.Drawing.Size(96, 17);
            this.chkAssignThisPc.TabIndex = 41;
            this.chkAssignThisPc.Text = "Assign This Pc";
            this.chkAssignThisPc.UseVisualStyleBackColor = true;
            this.chkAssignThisPc.CheckedChanged += new System.EventHandler(this.chkAssignThisPc_CheckedChanged);


            this.txtNewComSvrName.Location = new System.Drawing.Point(147, 78);
            this.txtNewComSvrName.Name = "txtNewComSvrName";
            this.txtNewComSvrName.Size = new System.Drawing.Size(211, 20);
            this.txtNewComSvrName.TabIndex = 40;


            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(22, 81);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(66, 13);
            this.label79.TabIndex = 0;
            this.label79.Text = "Changed To";


            this.cboOrgComServerName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrgComServerName.FormattingEnabled = true;
            this.cboOrgComServerName.Location = new System.Drawing.Point(147, 51);
            this.cboOrgComServerName.Name = "cboOrgComServerName";
            this.cboOrgComServerName.Size = new System.Drawing.Size(211, 21);
            this.cboOrgComServerName.TabIndex = 39;
            this.cboOrgComServerName.DropDown += new System.EventHandler(this.cboOrgComServerName_DropDown);

            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(22, 54);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(121, 13);
            this.label78.TabIndex = 0;
            this.label78.Text = "Select Comserver Name";

            this.label75.ForeColor = System.Drawing.Color.Red;
            this.label75.Location = new System.Drawing.Point(18, 20);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(449, 31);
            this.label75.TabIndex = 0;
            this.label75.Text = "This feature should be used to change com server UNC name when changing "
                                 + "Host / ZENMEZO server computer name or when restore database from another computer.";

            this.buttonChangeComServer.Location = new System.Drawing.Point(384, 76);
            this.buttonChangeComServer.Name = "buttonChangeComServer";
            this.buttonChangeComServer.Size = new System.Drawing.Size(82, 23);
            this.buttonChangeComServer.TabIndex = 38;
            this.buttonChangeComServer.Text = "Apply";
            this.buttonChangeComServer.UseVisualStyleBackColor = true;
            this.buttonChangeComServer.Click += new System.EventHandler(this.buttonChangeComServer_Click);





            this.contextMenuStripForce.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.forceToolStripMenuItem });
            this.contextMenuStripForce.Name = "contextMenuStripForce";
            this.contextMenuStripForce.Size = new System.Drawing.Size(187, 26);
            this.contextMenuStripForce.Click += new System.EventHandler(this.contextMenuStripForce_Click);

            this.forceToolStripMenuItem.Name = "forceToolStripMenuItem";
            this.forceToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.forceToolStripMenuItem.Text = "Force Update Refresh";




            this.toolstripmain.AutoSize = false;
            this.toolstripmain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolstripmain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnExit, this.btnHelp, this.lblTitle, this.lblStatus });
            this.toolstripmain.Location = new System.Drawing.Point(0, 0);
            this.toolstripmain.Name = "toolstripmain";
            this.toolstripmain.Size = new System.Drawing.Size(551, 44);
            this.toolstripmain.Stretch = true;
            this.toolstripmain.TabIndex = 1;

            this.btnExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnExit.Image = global::caDBUtils30.Properties.Resources.Exit2;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(46, 41);
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);

            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.helpToolStripMenuItem, this.toolStripMenuItem1, this.aboutToolStripMenuItem1 });
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(45, 41);
            this.btnHelp.Text = "Help";

            this.helpToolStripMenuItem.Image = global::caDBUtils30.Properties.Resources.Whats_This;
            this.helpToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.helpToolStripMenuItem.Text = "Help";

            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(104, 6);

            this.aboutToolStripMenuItem1.Image = global::caDBUtils30.Properties.Resources.Tools;
            this.aboutToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem1.Text = "About";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);

            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Image = global::caDBUtils30.Properties.Resources.Database_Add;
            this.lblTitle.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblTitle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(197, 41);
            this.lblTitle.Text = "CardAccess Settings";

            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(148, 41);
            this.lblStatus.Text = "Loading please wait...";
            this.lblStatus.Visible = false;


            this.btnBrowse.Location = new System.Drawing.Point(465, 43);
            this.btnBrowse.Name    = "btnBrowse";
            this.btnBrowse.Size    = new System.Drawing.Size(58, 23);
            this.btnBrowse.TabIndex = 11;
            this.btnBrowse.Text    = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click  += new System.EventHandler(this.btnBrowse_Click);

            this.AutoScaleDimensions  = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode        = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize           = new System.Drawing.Size(551, 677);
            this.ControlBox           = false;
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.toolstripmain);
            this.FormBorderStyle      = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon                 = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name                 = "MainForm";
            this.Text                 = MESSAGE_TITLE;
            this.StartPosition        = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tcMain.ResumeLayout(false);
            this.tpConn.ResumeLayout(false);
            this.tpConn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxMsgSettings)).EndInit();
            this.ugrpbxMsgSettings.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxMBL)).EndInit();
            this.ugrpbxMBL.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.PerformLayout();
            this.tpdbconnection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxDbUtilPassword)).EndInit();
            this.ugrpbxDbUtilPassword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxEventSettings)).EndInit();
            this.ugrpbxEventSettings.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpConfigSettings)).EndInit();
            this.ugrpConfigSettings.ResumeLayout(false);
            this.ugrpbxConfigSettings.ResumeLayout(false);
            this.ugrpbxConfigSettings.PerformLayout();
            this.tpCreateUpdate.ResumeLayout(false);
            this.tcEvents.ResumeLayout(false);
            this.tpEventsCreate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxEventsCreate)).EndInit();
            this.ugrpbxEventsCreate.ResumeLayout(false);
            this.ugrpbxEventsCreate1.ResumeLayout(false);
            this.ugrpbxEventsCreate1.PerformLayout();
            this.tpEventsUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxEventsUpdate)).EndInit();
            this.ugrpbxEventsUpdate.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.PerformLayout();
            this.tcConfig.ResumeLayout(false);
            this.tpConfigCreate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpConfigCreate)).EndInit();
            this.ugrpConfigCreate.ResumeLayout(false);
            this.ugrpbxConfigCreate.ResumeLayout(false);
            this.ugrpbxConfigCreate.PerformLayout();
            this.tpConfigUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxConfigUpdate)).EndInit();
            this.ugrpbxConfigUpdate.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            this.tpcomdb.ResumeLayout(false);
            this.tcComDB.ResumeLayout(false);
            this.tpComdbCreate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxCOMDBCreate)).EndInit();
            this.ugrpbxCOMDBCreate.ResumeLayout(false);
            this.ugrpbxCOMDBCreate1.ResumeLayout(false);
            this.ugrpbxCOMDBCreate1.PerformLayout();
            this.tpComdbUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxCOMDBUpdate)).EndInit();
            this.ugrpbxCOMDBUpdate.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxCOMDBSettings)).EndInit();
            this.ugrpbxCOMDBSettings.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.PerformLayout();
            this.tpMisc.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxDetachDB)).EndInit();
            this.ugrpbxDetachDB.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel10.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxAttachDB)).EndInit();
            this.ugrpbxAttachDB.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel9.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel9.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxDropLink)).EndInit();
            this.ugrpbxDropLink.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel12.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxAddLink)).EndInit();
            this.ugrpbxAddLink.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel11.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel11.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxRestoreDatabase)).EndInit();
            this.ugrpbxRestoreDatabase.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel14.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel14.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxBackupDatabase)).EndInit();
            this.ugrpbxBackupDatabase.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel13.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel13.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tpdblist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxDatabaseList)).EndInit();
            this.ugrpbxDatabaseList.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel15.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel15.PerformLayout();
            this.toolstripdblist.ResumeLayout(false);
            this.toolstripdblist.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDatabaseList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDatabaseList)).EndInit();
            this.tpSQLPassword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxSQLPasswordCom)).EndInit();
            this.ugrpbxSQLPasswordCom.ResumeLayout(false);
            this.ultraExpandableGroupBoxCom.ResumeLayout(false);
            this.ultraExpandableGroupBoxCom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxSQLPasswordEvents)).EndInit();
            this.ugrpbxSQLPasswordEvents.ResumeLayout(false);
            this.ultraExpandableGroupBoxEvents.ResumeLayout(false);
            this.ultraExpandableGroupBoxEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxSQLPasswordConfig)).EndInit();
            this.ugrpbxSQLPasswordConfig.ResumeLayout(false);
            this.ultraExpandableGroupBoxConfig.ResumeLayout(false);
            this.ultraExpandableGroupBoxConfig.PerformLayout();
            this.tpGeneral.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpGeneralSettings.ResumeLayout(false);
            this.tpGeneralSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvGeneralSettings)).EndInit();
            this.tpServiceStatus.ResumeLayout(false);
            this.grpNote.ResumeLayout(false);
            this.groupBoxStarter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdServices)).EndInit();
            this.tpWebClient.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tpReset.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.contextMenuStripForce.ResumeLayout(false);
            this.toolstripmain.ResumeLayout(false);
            this.toolstripmain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
