namespace VelriRex.CustomerService
{
    partial class FormPostFix
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonPostFix = new System.Windows.Forms.Button();
            this.lstBox = new System.Windows.Forms.ListBox();
            this.buttonMergePartitions = new System.Windows.Forms.Button();
            this.buttonDupUserFields = new System.Windows.Forms.Button();
            this.buttonMissingScripts = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonRepeaterShowup = new System.Windows.Forms.Button();
            this.buttonNumericUserFields = new System.Windows.Forms.Button();
            this.buttonEventsReports = new System.Windows.Forms.Button();
            this.panelArcEvents = new System.Windows.Forms.Panel();
            this.txtArchivedb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonFixBadgeTable = new System.Windows.Forms.Button();
            this.buttonUpdateSps = new System.Windows.Forms.Button();
            this.buttonFacilityMapPoints = new System.Windows.Forms.Button();
            this.panelArcEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPostFix
            // 
            this.buttonPostFix.Location = new System.Drawing.Point(2, 26);
            this.buttonPostFix.Name = "buttonPostFix";
            this.buttonPostFix.Size = new System.Drawing.Size(170, 23);
            this.buttonPostFix.TabIndex = 7;
            this.buttonPostFix.Text = "Change Report Schdules to 4K";
            this.buttonPostFix.UseVisualStyleBackColor = true;
            this.buttonPostFix.Click += new System.EventHandler(this.buttonPostFix_Click);
            // 
            // lstBox
            // 
            this.lstBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBox.BackColor = System.Drawing.SystemColors.Control;
            this.lstBox.FormattingEnabled = true;
            this.lstBox.Location = new System.Drawing.Point(178, 0);
            this.lstBox.Name = "lstBox";
            this.lstBox.Size = new System.Drawing.Size(413, 316);
            this.lstBox.TabIndex = 8;
            this.lstBox.DoubleClick += new System.EventHandler(this.lstBox_DoubleClick);
            // 
            // buttonMergePartitions
            // 
            this.buttonMergePartitions.Location = new System.Drawing.Point(2, 55);
            this.buttonMergePartitions.Name = "buttonMergePartitions";
            this.buttonMergePartitions.Size = new System.Drawing.Size(170, 23);
            this.buttonMergePartitions.TabIndex = 7;
            this.buttonMergePartitions.Text = "Merge Same Name Partitions";
            this.buttonMergePartitions.UseVisualStyleBackColor = true;
            this.buttonMergePartitions.Click += new System.EventHandler(this.buttonMergePartitions_Click);
            // 
            // buttonDupUserFields
            // 
            this.buttonDupUserFields.Enabled = false;
            this.buttonDupUserFields.Location = new System.Drawing.Point(2, 84);
            this.buttonDupUserFields.Name = "buttonDupUserFields";
            this.buttonDupUserFields.Size = new System.Drawing.Size(170, 23);
            this.buttonDupUserFields.TabIndex = 7;
            this.buttonDupUserFields.Text = "Fix Duplicate User Fields";
            this.buttonDupUserFields.UseVisualStyleBackColor = true;
            this.buttonDupUserFields.Click += new System.EventHandler(this.buttonDupUserFields_Click);
            // 
            // buttonMissingScripts
            // 
            this.buttonMissingScripts.Enabled = false;
            this.buttonMissingScripts.Location = new System.Drawing.Point(2, 113);
            this.buttonMissingScripts.Name = "buttonMissingScripts";
            this.buttonMissingScripts.Size = new System.Drawing.Size(170, 23);
            this.buttonMissingScripts.TabIndex = 7;
            this.buttonMissingScripts.Text = "Fix Missing Scripts";
            this.buttonMissingScripts.UseVisualStyleBackColor = true;
            this.buttonMissingScripts.Click += new System.EventHandler(this.buttonMissingScripts_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(13, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Post Release Fixes for 1.0.50";
            this.label1.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
            // 
            // buttonRepeaterShowup
            // 
            this.buttonRepeaterShowup.Enabled = false;
            this.buttonRepeaterShowup.Location = new System.Drawing.Point(2, 142);
            this.buttonRepeaterShowup.Name = "buttonRepeaterShowup";
            this.buttonRepeaterShowup.Size = new System.Drawing.Size(170, 23);
            this.buttonRepeaterShowup.TabIndex = 7;
            this.buttonRepeaterShowup.Text = "Fix Repeaters Show up";
            this.buttonRepeaterShowup.UseVisualStyleBackColor = true;
            this.buttonRepeaterShowup.Click += new System.EventHandler(this.buttonRepeaterShowup_Click);
            // 
            // buttonNumericUserFields
            // 
            this.buttonNumericUserFields.Enabled = false;
            this.buttonNumericUserFields.Location = new System.Drawing.Point(2, 171);
            this.buttonNumericUserFields.Name = "buttonNumericUserFields";
            this.buttonNumericUserFields.Size = new System.Drawing.Size(170, 23);
            this.buttonNumericUserFields.TabIndex = 7;
            this.buttonNumericUserFields.Text = "Fix Numeric User Fields";
            this.buttonNumericUserFields.UseVisualStyleBackColor = true;
            this.buttonNumericUserFields.Click += new System.EventHandler(this.buttonNumericUserFields_Click);
            // 
            // buttonEventsReports
            // 
            this.buttonEventsReports.Location = new System.Drawing.Point(2, 200);
            this.buttonEventsReports.Name = "buttonEventsReports";
            this.buttonEventsReports.Size = new System.Drawing.Size(170, 23);
            this.buttonEventsReports.TabIndex = 7;
            this.buttonEventsReports.Text = "Fix Archive  Events Report";
            this.buttonEventsReports.UseVisualStyleBackColor = true;
            this.buttonEventsReports.Click += new System.EventHandler(this.buttonEventsReports_Click);
            // 
            // panelArcEvents
            // 
            this.panelArcEvents.Controls.Add(this.txtArchivedb);
            this.panelArcEvents.Controls.Add(this.label2);
            this.panelArcEvents.Location = new System.Drawing.Point(181, 273);
            this.panelArcEvents.Name = "panelArcEvents";
            this.panelArcEvents.Size = new System.Drawing.Size(403, 41);
            this.panelArcEvents.TabIndex = 10;
            this.panelArcEvents.Visible = false;
            // 
            // txtArchivedb
            // 
            this.txtArchivedb.Location = new System.Drawing.Point(131, 10);
            this.txtArchivedb.Name = "txtArchivedb";
            this.txtArchivedb.Size = new System.Drawing.Size(267, 20);
            this.txtArchivedb.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Enter Archive database name";
            // 
            // buttonFixBadgeTable
            // 
            this.buttonFixBadgeTable.Enabled = false;
            this.buttonFixBadgeTable.Location = new System.Drawing.Point(2, 229);
            this.buttonFixBadgeTable.Name = "buttonFixBadgeTable";
            this.buttonFixBadgeTable.Size = new System.Drawing.Size(170, 23);
            this.buttonFixBadgeTable.TabIndex = 7;
            this.buttonFixBadgeTable.Text = "Fix Badge Table";
            this.buttonFixBadgeTable.UseVisualStyleBackColor = true;
            this.buttonFixBadgeTable.Click += new System.EventHandler(this.buttonFixBadgeTable_Click);
            // 
            // buttonUpdateSps
            // 
            this.buttonUpdateSps.Enabled = false;
            this.buttonUpdateSps.Location = new System.Drawing.Point(2, 287);
            this.buttonUpdateSps.Name = "buttonUpdateSps";
            this.buttonUpdateSps.Size = new System.Drawing.Size(170, 23);
            this.buttonUpdateSps.TabIndex = 7;
            this.buttonUpdateSps.Text = "Update Stored Procedures";
            this.buttonUpdateSps.UseVisualStyleBackColor = true;
            this.buttonUpdateSps.Click += new System.EventHandler(this.buttonUpdateSps_Click);
            // 
            // buttonFacilityMapPoints
            // 
            this.buttonFacilityMapPoints.Enabled = false;
            this.buttonFacilityMapPoints.Location = new System.Drawing.Point(2, 258);
            this.buttonFacilityMapPoints.Name = "buttonFacilityMapPoints";
            this.buttonFacilityMapPoints.Size = new System.Drawing.Size(170, 23);
            this.buttonFacilityMapPoints.TabIndex = 7;
            this.buttonFacilityMapPoints.Text = "Fix Facility Map Points";
            this.buttonFacilityMapPoints.UseVisualStyleBackColor = true;
            this.buttonFacilityMapPoints.Click += new System.EventHandler(this.buttonFacilityMapPoints_Click);
            // 
            // FormPostFix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 323);
            this.Controls.Add(this.panelArcEvents);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstBox);
            this.Controls.Add(this.buttonUpdateSps);
            this.Controls.Add(this.buttonFacilityMapPoints);
            this.Controls.Add(this.buttonFixBadgeTable);
            this.Controls.Add(this.buttonEventsReports);
            this.Controls.Add(this.buttonNumericUserFields);
            this.Controls.Add(this.buttonRepeaterShowup);
            this.Controls.Add(this.buttonMissingScripts);
            this.Controls.Add(this.buttonDupUserFields);
            this.Controls.Add(this.buttonMergePartitions);
            this.Controls.Add(this.buttonPostFix);
            this.MaximizeBox = false;
            this.Name = "FormPostFix";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Post Release Fixes";
            this.panelArcEvents.ResumeLayout(false);
            this.panelArcEvents.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonPostFix;
        private System.Windows.Forms.ListBox lstBox;
        private System.Windows.Forms.Button buttonMergePartitions;
        private System.Windows.Forms.Button buttonDupUserFields;
        private System.Windows.Forms.Button buttonMissingScripts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonRepeaterShowup;
        private System.Windows.Forms.Button buttonNumericUserFields;
        private System.Windows.Forms.Button buttonEventsReports;
        private System.Windows.Forms.Panel panelArcEvents;
        private System.Windows.Forms.TextBox txtArchivedb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonFixBadgeTable;
        private System.Windows.Forms.Button buttonUpdateSps;
        private System.Windows.Forms.Button buttonFacilityMapPoints;
    }
}
