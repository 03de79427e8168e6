/*
 * Shows a fixed-size, centred dialog with five drop-down lists: baud rate, data bits, parity, stop
 * bits and flow control. InitializeComponent fills each list with its display texts and wires up
 * the buttons and the Load event. The Load handler then picks a default item in each list by
 * index. OK sets DialogResult to OK before closing, while Cancel only closes, so a caller of
 * ShowDialog can tell the two apart by the result.
 */
namespace VelriRex.SystemSettings
{
    /// <summary>
    /// Dialog where an operator picks serial port settings from fixed drop-down lists, so no value
    /// can be typed in.
    /// </summary>
    public class ComPortProperties : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.Misc.UltraLabel ultraLabel7;

        /// <summary>
        /// Each item's DataValue is an item label rather than a rate, so the chosen rate has to be
        /// read from DisplayText or from the selected index.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboBaudRate;

        private Infragistics.Win.Misc.UltraLabel ultraLabel1;

        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboDataBits;

        private Infragistics.Win.Misc.UltraLabel ultraLabel2;

        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboPrity;

        private Infragistics.Win.Misc.UltraLabel ultraLabel3;

        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboStopBits;

        private Infragistics.Win.Misc.UltraLabel ultraLabel4;

        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboFlowControl;

        private Infragistics.Win.Misc.UltraButton ultraButton2;

        private Infragistics.Win.Misc.UltraButton ultraButton1;




        public ComPortProperties()
        {
            this.InitializeComponent();
        }

        private void ultraButton1_Click(object sender, System.EventArgs e)
        {
               // Closes without reading the selections.
               this.Close();
        }

        private void ultraButton2_Click(object sender, System.EventArgs e)
        {
               // This is set before Close so that ShowDialog returns OK; without it, the closed
               // dialog reports Cancel just as the Cancel button does.
               this.DialogResult = System.Windows.Forms.DialogResult.OK;
               this.Close();
        }

        private void ComPortProperties_Load(object sender, System.EventArgs e)
        {
            // Indices follow the item order set in InitializeComponent, so reordering items
            // changes these defaults: 3 is 9600 baud, 0 is 4 data bits, 1 is Odd parity, 2 is 2
            // stop bits and 0 is no flow control.
            this.cboBaudRate.SelectedIndex = 3;
            this.cboDataBits.SelectedIndex = 0;
            this.cboPrity.SelectedIndex = 1;
            this.cboStopBits.SelectedIndex = 2;
            this.cboFlowControl.SelectedIndex = 0;
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose call, not from a
            // finalizer, where disposing is false.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.cboBaudRate = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cboDataBits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.cboPrity = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.cboStopBits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.cboFlowControl = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.cboBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStopBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFlowControl)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel7
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel7.Appearance = appearance1;
            this.ultraLabel7.AutoSize = true;
            this.ultraLabel7.Location = new System.Drawing.Point(25, 29);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(66, 14);
            this.ultraLabel7.TabIndex = 36;
            this.ultraLabel7.Text = "BAUD  Rate";
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "ValueListItem0";
            valueListItem1.DisplayText = "1200";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "2400";
            valueListItem3.DataValue = "ValueListItem2";
            valueListItem3.DisplayText = "4800";
            valueListItem4.DataValue = "ValueListItem3";
            valueListItem4.DisplayText = "9600";
            valueListItem5.DataValue = "ValueListItem4";
            valueListItem5.DisplayText = "19200";
            valueListItem6.DataValue = "ValueListItem5";
            valueListItem6.DisplayText = "38400";
            this.cboBaudRate.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6});
            this.cboBaudRate.Location = new System.Drawing.Point(112, 25);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Size = new System.Drawing.Size(129, 21);
            this.cboBaudRate.TabIndex = 35;
            // 
            // ultraLabel1
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.Appearance = appearance2;
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(25, 71);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(50, 14);
            this.ultraLabel1.TabIndex = 38;
            this.ultraLabel1.Text = "Data Bits";
            // 
            // cboDataBits
            // 
            this.cboDataBits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem7.DataValue = "ValueListItem0";
            valueListItem7.DisplayText = "4";
            valueListItem8.DataValue = "ValueListItem1";
            valueListItem8.DisplayText = "5";
            valueListItem9.DataValue = "ValueListItem2";
            valueListItem9.DisplayText = "6";
            valueListItem10.DataValue = "ValueListItem3";
            valueListItem10.DisplayText = "7";
            valueListItem11.DataValue = "ValueListItem4";
            valueListItem11.DisplayText = "8";
            this.cboDataBits.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11});
            this.cboDataBits.Location = new System.Drawing.Point(112, 67);
            this.cboDataBits.Name = "cboDataBits";
            this.cboDataBits.Size = new System.Drawing.Size(129, 21);
            this.cboDataBits.TabIndex = 37;
            // 
            // ultraLabel2
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.Appearance = appearance3;
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Location = new System.Drawing.Point(25, 111);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(33, 14);
            this.ultraLabel2.TabIndex = 40;
            this.ultraLabel2.Text = "Parity";
            // 
            // cboPrity
            // 
            this.cboPrity.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem12.DataValue = "ValueListItem0";
            valueListItem12.DisplayText = "None";
            valueListItem13.DataValue = "ValueListItem1";
            valueListItem13.DisplayText = "Odd";
            valueListItem14.DataValue = "ValueListItem2";
            valueListItem14.DisplayText = "Even";
            valueListItem15.DataValue = "ValueListItem3";
            valueListItem15.DisplayText = "Mark";
            valueListItem16.DataValue = "ValueListItem4";
            valueListItem16.DisplayText = "Space";
            this.cboPrity.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem12,
            valueListItem13,
            valueListItem14,
            valueListItem15,
            valueListItem16});
            this.cboPrity.Location = new System.Drawing.Point(112, 107);
            this.cboPrity.Name = "cboPrity";
            this.cboPrity.Size = new System.Drawing.Size(129, 21);
            this.cboPrity.TabIndex = 39;
            // 
            // ultraLabel3
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel3.Appearance = appearance4;
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(25, 153);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(49, 14);
            this.ultraLabel3.TabIndex = 42;
            this.ultraLabel3.Text = "Stop Bits";
            // 
            // cboStopBits
            // 
            this.cboStopBits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem17.DataValue = "ValueListItem0";
            valueListItem17.DisplayText = "1";
            valueListItem18.DataValue = "ValueListItem1";
            valueListItem18.DisplayText = "1.5";
            valueListItem19.DataValue = "ValueListItem2";
            valueListItem19.DisplayText = "2";
            this.cboStopBits.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem17,
            valueListItem18,
            valueListItem19});
            this.cboStopBits.Location = new System.Drawing.Point(112, 149);
            this.cboStopBits.Name = "cboStopBits";
            this.cboStopBits.Size = new System.Drawing.Size(129, 21);
            this.cboStopBits.TabIndex = 41;
            // 
            // ultraLabel4
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel4.Appearance = appearance5;
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(25, 195);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(68, 14);
            this.ultraLabel4.TabIndex = 44;
            this.ultraLabel4.Text = "Flow Control";
            // 
            // cboFlowControl
            // 
            this.cboFlowControl.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem20.DataValue = "ValueListItem0";
            valueListItem20.DisplayText = "None";
            valueListItem21.DataValue = "ValueListItem1";
            valueListItem21.DisplayText = "Xon/Xoff";
            valueListItem22.DataValue = "ValueListItem2";
            valueListItem22.DisplayText = "Hardware";
            this.cboFlowControl.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem20,
            valueListItem21,
            valueListItem22});
            this.cboFlowControl.Location = new System.Drawing.Point(112, 191);
            this.cboFlowControl.Name = "cboFlowControl";
            this.cboFlowControl.Size = new System.Drawing.Size(129, 21);
            this.cboFlowControl.TabIndex = 43;
            // 
            // ultraButton2
            // 
            this.ultraButton2.Location = new System.Drawing.Point(25, 244);
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Size = new System.Drawing.Size(104, 31);
            this.ultraButton2.TabIndex = 69;
            this.ultraButton2.Text = "OK";
            this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
            // 
            // ultraButton1
            // 
            this.ultraButton1.Location = new System.Drawing.Point(153, 244);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(104, 31);
            this.ultraButton1.TabIndex = 70;
            this.ultraButton1.Text = "Cancel";
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ComPortProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 299);
            this.ControlBox = false;
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.ultraButton2);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.cboFlowControl);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.cboStopBits);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.cboPrity);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.cboDataBits);
            this.Controls.Add(this.ultraLabel7);
            this.Controls.Add(this.cboBaudRate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ComPortProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Com Port Properties";
            this.Load += new System.EventHandler(this.ComPortProperties_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cboBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStopBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFlowControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
