namespace VelriRex.Stations
{
    partial class OfflineWorkstationList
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
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("UNCName");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("StationType");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Operator");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn4 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("LoggedOnTime");
            this.lvOfflineWorkstationList = new Infragistics.Win.UltraWinListView.UltraListView();
            this.btnRemove = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.fieldSecurityComponent1 = new VelriRex.Plugin.Common.FieldSecurityComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lvOfflineWorkstationList)).BeginInit();
            this.SuspendLayout();
            // 
            // lvOfflineWorkstationList
            // 
            this.lvOfflineWorkstationList.Location = new System.Drawing.Point(1, 0);
            this.lvOfflineWorkstationList.MainColumn.Text = "Net Station Id";
            this.lvOfflineWorkstationList.Name = "lvOfflineWorkstationList";
            this.lvOfflineWorkstationList.Size = new System.Drawing.Size(705, 261);
            ultraListViewSubItemColumn1.Key = "UNCName";
            ultraListViewSubItemColumn1.Text = "UNC Name";
            ultraListViewSubItemColumn2.Key = "StationType";
            ultraListViewSubItemColumn2.Text = "Station Type";
            ultraListViewSubItemColumn3.Key = "Operator";
            ultraListViewSubItemColumn3.Text = "Operator";
            ultraListViewSubItemColumn4.Key = "LoggedOnTime";
            ultraListViewSubItemColumn4.Text = "Logged On Time";
            this.lvOfflineWorkstationList.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2,
            ultraListViewSubItemColumn3,
            ultraListViewSubItemColumn4});
            this.lvOfflineWorkstationList.TabIndex = 0;
            this.lvOfflineWorkstationList.Text = "ultraListView1";
            this.lvOfflineWorkstationList.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvOfflineWorkstationList.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvOfflineWorkstationList.ViewSettingsDetails.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.lvOfflineWorkstationList.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.AllColumnsInViewport;
            this.lvOfflineWorkstationList.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.lvOfflineWorkstationList.ViewSettingsDetails.FullRowSelect = true;
            this.lvOfflineWorkstationList.ViewSettingsDetails.ImageSize = new System.Drawing.Size(22, 22);
            this.lvOfflineWorkstationList.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(486, 267);
            this.btnRemove.Name = "btnRemove";
            this.fieldSecurityComponent1.SetSecurityKey(this.btnRemove, "Remove");
            this.btnRemove.Size = new System.Drawing.Size(106, 33);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "Remove Station";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(598, 267);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(106, 33);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // fieldSecurityComponent1
            // 
            this.fieldSecurityComponent1.AddingNew = false;
            this.fieldSecurityComponent1.ScreenKey = "";
            // 
            // OfflineWorkstationList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 307);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lvOfflineWorkstationList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OfflineWorkstationList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OfflineWorkstationList";
            this.Load += new System.EventHandler(this.OfflineWorkstationList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lvOfflineWorkstationList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinListView.UltraListView lvOfflineWorkstationList;
        private Infragistics.Win.Misc.UltraButton btnRemove;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private VelriRex.Plugin.Common.FieldSecurityComponent fieldSecurityComponent1;


    }
}
