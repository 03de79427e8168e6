namespace VelriRex.WLSocketServer
{
    partial class MainForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.caWLServer = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.shutdownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolbtnclose = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUpdateGW = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.requestGatewayStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestRepeaterStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestLockStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.writeGatewayConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeRepeaterConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.setClockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeLockConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dgMain = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tbLabelMBLConn = new System.Windows.Forms.ToolStripStatusLabel();
            this.tbLabelMessenger = new System.Windows.Forms.ToolStripStatusLabel();
            this.tbLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.scmain = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listBoxEvents = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdoDBCmds = new System.Windows.Forms.RadioButton();
            this.rdoEvents = new System.Windows.Forms.RadioButton();
            this.lboStatus = new System.Windows.Forms.ListBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lblCommands = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonSaveFile = new System.Windows.Forms.Button();
            this.checkBoxCommands = new System.Windows.Forms.CheckBox();
            this.checkBoxThreadMsg = new System.Windows.Forms.CheckBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.writeIPTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scmain)).BeginInit();
            this.scmain.Panel1.SuspendLayout();
            this.scmain.Panel2.SuspendLayout();
            this.scmain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // caWLServer
            // 
            this.caWLServer.BalloonTipText = "VelriRex.Wireless Lock Server";
            this.caWLServer.BalloonTipTitle = "VelriRex.Wireless Lock Server";
            this.caWLServer.ContextMenuStrip = this.contextMenuStrip1;
            this.caWLServer.Icon = ((System.Drawing.Icon)(resources.GetObject("caWLServer.Icon")));
            this.caWLServer.Text = "VelriRex.Wireless Lock Server";
            this.caWLServer.Visible = true;
            this.caWLServer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.caWLServer_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.toolStripMenuItem1,
            this.shutdownToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(129, 54);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(125, 6);
            // 
            // shutdownToolStripMenuItem
            // 
            this.shutdownToolStripMenuItem.Name = "shutdownToolStripMenuItem";
            this.shutdownToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.shutdownToolStripMenuItem.Text = "Shutdown";
            this.shutdownToolStripMenuItem.Click += new System.EventHandler(this.shutdownToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtnclose,
            this.toolStripButtonUpdateGW,
            this.toolStripDropDownButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(884, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolbtnclose
            // 
            this.toolbtnclose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolbtnclose.Image = global::VelriRex.WLSocketServer.Properties.Resources.House;
            this.toolbtnclose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnclose.Name = "toolbtnclose";
            this.toolbtnclose.Size = new System.Drawing.Size(76, 22);
            this.toolbtnclose.Text = "Minimize";
            this.toolbtnclose.Click += new System.EventHandler(this.toolbtnclose_Click);
            // 
            // toolStripButtonUpdateGW
            // 
            this.toolStripButtonUpdateGW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonUpdateGW.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUpdateGW.Image")));
            this.toolStripButtonUpdateGW.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUpdateGW.Name = "toolStripButtonUpdateGW";
            this.toolStripButtonUpdateGW.Size = new System.Drawing.Size(137, 22);
            this.toolStripButtonUpdateGW.Text = "Update Gateways Status";
            this.toolStripButtonUpdateGW.Click += new System.EventHandler(this.toolStripButtonUpdateGW_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.requestGatewayStatusToolStripMenuItem,
            this.requestRepeaterStatusToolStripMenuItem,
            this.requestLockStatusToolStripMenuItem,
            this.toolStripMenuItem3,
            this.writeGatewayConfigToolStripMenuItem,
            this.writeRepeaterConfigToolStripMenuItem,
            this.toolStripMenuItem2,
            this.setClockToolStripMenuItem,
            this.writeLockConfigToolStripMenuItem,
            this.writeIPTableToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            // 
            // requestGatewayStatusToolStripMenuItem
            // 
            this.requestGatewayStatusToolStripMenuItem.Name = "requestGatewayStatusToolStripMenuItem";
            this.requestGatewayStatusToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.requestGatewayStatusToolStripMenuItem.Text = "Request Gateway Status";
            this.requestGatewayStatusToolStripMenuItem.Click += new System.EventHandler(this.requestGatewayStatusToolStripMenuItem_Click);
            // 
            // requestRepeaterStatusToolStripMenuItem
            // 
            this.requestRepeaterStatusToolStripMenuItem.Name = "requestRepeaterStatusToolStripMenuItem";
            this.requestRepeaterStatusToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.requestRepeaterStatusToolStripMenuItem.Text = "Request Lock && Repeater Status";
            this.requestRepeaterStatusToolStripMenuItem.Click += new System.EventHandler(this.requestRepeaterStatusToolStripMenuItem_Click);
            // 
            // requestLockStatusToolStripMenuItem
            // 
            this.requestLockStatusToolStripMenuItem.Name = "requestLockStatusToolStripMenuItem";
            this.requestLockStatusToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.requestLockStatusToolStripMenuItem.Text = "Read Lock Status - Gateway Memory";
            this.requestLockStatusToolStripMenuItem.Click += new System.EventHandler(this.requestLockStatusToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(264, 6);
            // 
            // writeGatewayConfigToolStripMenuItem
            // 
            this.writeGatewayConfigToolStripMenuItem.Name = "writeGatewayConfigToolStripMenuItem";
            this.writeGatewayConfigToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.writeGatewayConfigToolStripMenuItem.Text = "Write Gateway Config";
            this.writeGatewayConfigToolStripMenuItem.Click += new System.EventHandler(this.writeGatewayConfigToolStripMenuItem_Click);
            // 
            // writeRepeaterConfigToolStripMenuItem
            // 
            this.writeRepeaterConfigToolStripMenuItem.Name = "writeRepeaterConfigToolStripMenuItem";
            this.writeRepeaterConfigToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.writeRepeaterConfigToolStripMenuItem.Text = "Write Repeater Config";
            this.writeRepeaterConfigToolStripMenuItem.Click += new System.EventHandler(this.writeRepeaterConfigToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(264, 6);
            // 
            // setClockToolStripMenuItem
            // 
            this.setClockToolStripMenuItem.Name = "setClockToolStripMenuItem";
            this.setClockToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.setClockToolStripMenuItem.Text = "Set Clock";
            this.setClockToolStripMenuItem.Click += new System.EventHandler(this.setClockToolStripMenuItem_Click);
            // 
            // writeLockConfigToolStripMenuItem
            // 
            this.writeLockConfigToolStripMenuItem.Name = "writeLockConfigToolStripMenuItem";
            this.writeLockConfigToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.writeLockConfigToolStripMenuItem.Text = "Check Gateway Connection";
            this.writeLockConfigToolStripMenuItem.Click += new System.EventHandler(this.writeLockConfigToolStripMenuItem_Click);
            // 
            // dgMain
            // 
            this.dgMain.AllowUserToAddRows = false;
            this.dgMain.AllowUserToDeleteRows = false;
            this.dgMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgMain.BackgroundColor = System.Drawing.Color.White;
            this.dgMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.ReadOnly = true;
            this.dgMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgMain.Size = new System.Drawing.Size(358, 166);
            this.dgMain.TabIndex = 1;
            this.dgMain.SelectionChanged += new System.EventHandler(this.dgMain_SelectionChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbLabelMBLConn,
            this.tbLabelMessenger,
            this.tbLabelVersion});
            this.statusStrip1.Location = new System.Drawing.Point(0, 358);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(884, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.DoubleClick += new System.EventHandler(this.statusStrip1_DoubleClick);
            // 
            // tbLabelMBLConn
            // 
            this.tbLabelMBLConn.Name = "tbLabelMBLConn";
            this.tbLabelMBLConn.Size = new System.Drawing.Size(74, 17);
            this.tbLabelMBLConn.Text = "[MBL Status]";
            // 
            // tbLabelMessenger
            // 
            this.tbLabelMessenger.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.tbLabelMessenger.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tbLabelMessenger.Name = "tbLabelMessenger";
            this.tbLabelMessenger.Size = new System.Drawing.Size(133, 17);
            this.tbLabelMessenger.Text = "[Messenger Connected]";
            // 
            // tbLabelVersion
            // 
            this.tbLabelVersion.Name = "tbLabelVersion";
            this.tbLabelVersion.Size = new System.Drawing.Size(53, 17);
            this.tbLabelVersion.Text = "[Version]";
            // 
            // scmain
            // 
            this.scmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scmain.Location = new System.Drawing.Point(0, 25);
            this.scmain.Name = "scmain";
            // 
            // scmain.Panel1
            // 
            this.scmain.Panel1.Controls.Add(this.splitContainer1);
            // 
            // scmain.Panel2
            // 
            this.scmain.Panel2.Controls.Add(this.lboStatus);
            this.scmain.Panel2.Controls.Add(this.splitter1);
            this.scmain.Panel2.Controls.Add(this.lblCommands);
            this.scmain.Panel2.Controls.Add(this.panel1);
            this.scmain.Size = new System.Drawing.Size(884, 333);
            this.scmain.SplitterDistance = 358;
            this.scmain.TabIndex = 3;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgMain);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listBoxEvents);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(358, 333);
            this.splitContainer1.SplitterDistance = 166;
            this.splitContainer1.TabIndex = 4;
            // 
            // listBoxEvents
            // 
            this.listBoxEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxEvents.FormattingEnabled = true;
            this.listBoxEvents.HorizontalScrollbar = true;
            this.listBoxEvents.Location = new System.Drawing.Point(0, 20);
            this.listBoxEvents.Name = "listBoxEvents";
            this.listBoxEvents.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.listBoxEvents.Size = new System.Drawing.Size(358, 143);
            this.listBoxEvents.TabIndex = 2;
            this.listBoxEvents.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxEvents_MouseDoubleClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdoDBCmds);
            this.panel2.Controls.Add(this.rdoEvents);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(358, 20);
            this.panel2.TabIndex = 0;
            // 
            // rdoDBCmds
            // 
            this.rdoDBCmds.AutoSize = true;
            this.rdoDBCmds.Location = new System.Drawing.Point(112, 0);
            this.rdoDBCmds.Name = "rdoDBCmds";
            this.rdoDBCmds.Size = new System.Drawing.Size(125, 17);
            this.rdoDBCmds.TabIndex = 0;
            this.rdoDBCmds.Text = "Database commands";
            this.rdoDBCmds.UseVisualStyleBackColor = true;
            // 
            // rdoEvents
            // 
            this.rdoEvents.AutoSize = true;
            this.rdoEvents.Checked = true;
            this.rdoEvents.Location = new System.Drawing.Point(4, 0);
            this.rdoEvents.Name = "rdoEvents";
            this.rdoEvents.Size = new System.Drawing.Size(102, 17);
            this.rdoEvents.TabIndex = 0;
            this.rdoEvents.TabStop = true;
            this.rdoEvents.Text = "Events received";
            this.rdoEvents.UseVisualStyleBackColor = true;
            // 
            // lboStatus
            // 
            this.lboStatus.BackColor = System.Drawing.Color.White;
            this.lboStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lboStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lboStatus.ForeColor = System.Drawing.Color.ForestGreen;
            this.lboStatus.FormattingEnabled = true;
            this.lboStatus.HorizontalScrollbar = true;
            this.lboStatus.Location = new System.Drawing.Point(0, 0);
            this.lboStatus.Name = "lboStatus";
            this.lboStatus.ScrollAlwaysVisible = true;
            this.lboStatus.Size = new System.Drawing.Size(522, 92);
            this.lboStatus.TabIndex = 9;
            this.lboStatus.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lboStatus_MouseDoubleClick);
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 92);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(522, 4);
            this.splitter1.TabIndex = 10;
            this.splitter1.TabStop = false;
            // 
            // lblCommands
            // 
            this.lblCommands.BackColor = System.Drawing.Color.DarkKhaki;
            this.lblCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCommands.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommands.ForeColor = System.Drawing.Color.Red;
            this.lblCommands.FormattingEnabled = true;
            this.lblCommands.HorizontalScrollbar = true;
            this.lblCommands.Location = new System.Drawing.Point(0, 96);
            this.lblCommands.Name = "lblCommands";
            this.lblCommands.ScrollAlwaysVisible = true;
            this.lblCommands.Size = new System.Drawing.Size(522, 212);
            this.lblCommands.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonSaveFile);
            this.panel1.Controls.Add(this.checkBoxCommands);
            this.panel1.Controls.Add(this.checkBoxThreadMsg);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 308);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(522, 25);
            this.panel1.TabIndex = 6;
            // 
            // buttonSaveFile
            // 
            this.buttonSaveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveFile.Location = new System.Drawing.Point(435, 3);
            this.buttonSaveFile.Name = "buttonSaveFile";
            this.buttonSaveFile.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveFile.TabIndex = 3;
            this.buttonSaveFile.Text = "Save File";
            this.buttonSaveFile.UseVisualStyleBackColor = true;
            this.buttonSaveFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
            // 
            // checkBoxCommands
            // 
            this.checkBoxCommands.AutoSize = true;
            this.checkBoxCommands.Checked = true;
            this.checkBoxCommands.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCommands.Location = new System.Drawing.Point(149, 5);
            this.checkBoxCommands.Name = "checkBoxCommands";
            this.checkBoxCommands.Size = new System.Drawing.Size(108, 17);
            this.checkBoxCommands.TabIndex = 2;
            this.checkBoxCommands.Text = "Show Commands";
            this.checkBoxCommands.UseVisualStyleBackColor = true;
            this.checkBoxCommands.Click += new System.EventHandler(this.checkBoxThreadMsg_Click);
            // 
            // checkBoxThreadMsg
            // 
            this.checkBoxThreadMsg.AutoSize = true;
            this.checkBoxThreadMsg.Location = new System.Drawing.Point(3, 5);
            this.checkBoxThreadMsg.Name = "checkBoxThreadMsg";
            this.checkBoxThreadMsg.Size = new System.Drawing.Size(140, 17);
            this.checkBoxThreadMsg.TabIndex = 2;
            this.checkBoxThreadMsg.Text = "Show Thread messages";
            this.checkBoxThreadMsg.UseVisualStyleBackColor = true;
            this.checkBoxThreadMsg.Click += new System.EventHandler(this.checkBoxThreadMsg_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            // 
            // writeIPTableToolStripMenuItem
            // 
            this.writeIPTableToolStripMenuItem.Name = "writeIPTableToolStripMenuItem";
            this.writeIPTableToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.writeIPTableToolStripMenuItem.Text = "Write IP Table";
            this.writeIPTableToolStripMenuItem.Click += new System.EventHandler(this.writeIPTableToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 380);
            this.ControlBox = false;
            this.Controls.Add(this.scmain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VelriRex Wireless Lock Socket Server";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.scmain.Panel1.ResumeLayout(false);
            this.scmain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scmain)).EndInit();
            this.scmain.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.NotifyIcon caWLServer;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolbtnclose;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem shutdownToolStripMenuItem;
        private System.Windows.Forms.DataGridView dgMain;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer scmain;
        private System.Windows.Forms.ListBox lboStatus;
        private System.Windows.Forms.ListBox lblCommands;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxCommands;
        private System.Windows.Forms.CheckBox checkBoxThreadMsg;
        private System.Windows.Forms.ToolStripButton toolStripButtonUpdateGW;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStripStatusLabel tbLabelMessenger;
        private System.Windows.Forms.ToolStripStatusLabel tbLabelMBLConn;
        private System.Windows.Forms.ToolStripStatusLabel tbLabelVersion;
        private System.Windows.Forms.ListBox listBoxEvents;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdoDBCmds;
        private System.Windows.Forms.RadioButton rdoEvents;
        private System.Windows.Forms.Button buttonSaveFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem requestGatewayStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestLockStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestRepeaterStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeGatewayConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeLockConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeRepeaterConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setClockToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem writeIPTableToolStripMenuItem;
    }
}
