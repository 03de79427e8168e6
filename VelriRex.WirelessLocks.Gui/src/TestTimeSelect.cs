/*
 * A modal dialog in which the user picks how many minutes a repeater test runs. Its label, title
 * and button texts come from LanguageLoader. After the dialog closes with OK, the caller reads the
 * public TestTime field.
 */
using System;
using System.Windows.Forms;
using VelriRex.Languages;


namespace VelriRex.WirelessLocks.Gui
{
    public class TestTimeSelect : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnOk;
        private Label labelTime;
        private ComboBox cboIntervalList;

        /// <summary>
        /// Stays 10 if the selected text cannot be parsed.
        /// </summary>
        public int TestTime = 10;

        public TestTimeSelect()
        {
            InitializeComponent();
            labelTime.Text = LanguageLoader.GetText("WL_String_Repeater_TestTime");
            Text = LanguageLoader.GetText("WL_String_Repeater_Test");
            btnOk.Text = LanguageLoader.GetText("String_Ok");
        }


        //****************  GUI events  **************** 
        private void TestTimeSelect_Load(object sender, EventArgs e)
        {
            // Index 6 is "15 minutes", so the list shows 15 by default even though TestTime starts
            // at 10.
            cboIntervalList.SelectedIndex = 6;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Items are padded so their first two characters are the number, e.g. "1  minute"
                // gives "1 " and "15 minutes" gives "15". Convert.ToInt32 accepts the trailing
                // space, and a failure keeps the previous value.
                TestTime = Convert.ToInt32(cboIntervalList.Text.Substring(0, 2));
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnOk = new Button();
            labelTime = new Label();
            cboIntervalList = new ComboBox();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(156, 62);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(98, 25);
            btnOk.TabIndex = 27;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // labelTime
            // 
            labelTime.AutoSize = true;
            labelTime.Location = new System.Drawing.Point(32, 26);
            labelTime.Name = "labelTime";
            labelTime.Size = new System.Drawing.Size(207, 13);
            labelTime.TabIndex = 23;
            labelTime.Text = "Please select how long to perform the test:";
            // 
            // cboIntervalList
            // 
            cboIntervalList.DropDownStyle = ComboBoxStyle.DropDownList;
            cboIntervalList.FormattingEnabled = true;
            cboIntervalList.Items.AddRange(new object[] {
                "1  minute",
                "2  minutes",
                "3  minutes",
                "4  minutes",
                "5  minutes",
                "10 minutes",
                "15 minutes",
                "20 minutes",
                "25 minutes",
                "30 minutes",
                "40 minutes",
                "50 minutes",
                "60 minutes"});
            cboIntervalList.Location = new System.Drawing.Point(256, 23);
            cboIntervalList.Name = "cboIntervalList";
            cboIntervalList.Size = new System.Drawing.Size(92, 21);
            cboIntervalList.TabIndex = 22;
            // 
            // TestTimeSelect
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(412, 99);
            Controls.Add(btnOk);
            Controls.Add(labelTime);
            Controls.Add(cboIntervalList);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TestTimeSelect";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Repeater Test";
            Load += new EventHandler(TestTimeSelect_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
