/*
 * Lays out access group labels, date editors, lookups and column spinners bounded 1–119,
 * defaulting to 1.
 */
namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        private void InitializeComponentPart4()
        {
            // 
            // lblXAccessGroup3Date
            // 
            this.lblXAccessGroup3Date.Name = "lblXAccessGroup3Date";
            this.lblXAccessGroup3Date.Size = new System.Drawing.Size(165, 14);
            this.lblXAccessGroup3Date.TabIndex = 48;
            this.lblXAccessGroup3Date.Text = "Access Group 3 Expiration Date";
            // 
            // lblXAccessGroup4Date
            // 
            this.lblXAccessGroup4Date.AutoSize = true;
            this.lblXAccessGroup4Date.Location = new System.Drawing.Point(3, 903);
            this.lblXAccessGroup4Date.Name = "lblXAccessGroup4Date";
            this.lblXAccessGroup4Date.Size = new System.Drawing.Size(165, 14);
            this.lblXAccessGroup4Date.TabIndex = 49;
            this.lblXAccessGroup4Date.Text = "Access Group 4 Expiration Date";
            // 
            // lblXAccessGroup5Date
            // 
            this.lblXAccessGroup5Date.AutoSize = true;
            this.lblXAccessGroup5Date.Location = new System.Drawing.Point(3, 928);
            this.lblXAccessGroup5Date.Name = "lblXAccessGroup5Date";
            this.lblXAccessGroup5Date.Size = new System.Drawing.Size(165, 14);
            this.lblXAccessGroup5Date.TabIndex = 50;
            this.lblXAccessGroup5Date.Text = "Access Group 5 Expiration Date";
            // 
            // lblXAccessGroup6Date
            // 
            this.lblXAccessGroup6Date.AutoSize = true;
            this.lblXAccessGroup6Date.Location = new System.Drawing.Point(3, 953);
            this.lblXAccessGroup6Date.Name = "lblXAccessGroup6Date";
            this.lblXAccessGroup6Date.Size = new System.Drawing.Size(165, 14);
            this.lblXAccessGroup6Date.TabIndex = 51;
            this.lblXAccessGroup6Date.Text = "Access Group 6 Expiration Date";
            // 
            // valueAGroupExpirationDate1
            // 
            this.valueAGroupExpirationDate1.Location = new System.Drawing.Point(265, 828);
            this.valueAGroupExpirationDate1.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.valueAGroupExpirationDate1.Name = "valueAGroupExpirationDate1";
            this.valueAGroupExpirationDate1.PromptChar = ' ';
            this.valueAGroupExpirationDate1.Size = new System.Drawing.Size(144, 21);
            this.valueAGroupExpirationDate1.TabIndex = 293;
            // 
            // valueAGroupExpirationDate2
            // 
            this.valueAGroupExpirationDate2.Location = new System.Drawing.Point(265, 853);
            this.valueAGroupExpirationDate2.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.valueAGroupExpirationDate2.Name = "valueAGroupExpirationDate2";
            this.valueAGroupExpirationDate2.PromptChar = ' ';
            this.valueAGroupExpirationDate2.Size = new System.Drawing.Size(144, 21);
            this.valueAGroupExpirationDate2.TabIndex = 294;
            // 
            // valueAGroupExpirationDate3
            // 
            this.valueAGroupExpirationDate3.Location = new System.Drawing.Point(265, 878);
            this.valueAGroupExpirationDate3.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.valueAGroupExpirationDate3.Name = "valueAGroupExpirationDate3";
            this.valueAGroupExpirationDate3.PromptChar = ' ';
            this.valueAGroupExpirationDate3.Size = new System.Drawing.Size(144, 21);
            this.valueAGroupExpirationDate3.TabIndex = 295;
            // 
            // valueAGroupExpirationDate4
            // 
            this.valueAGroupExpirationDate4.Location = new System.Drawing.Point(265, 903);
            this.valueAGroupExpirationDate4.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.valueAGroupExpirationDate4.Name = "valueAGroupExpirationDate4";
            this.valueAGroupExpirationDate4.PromptChar = ' ';
            this.valueAGroupExpirationDate4.Size = new System.Drawing.Size(144, 21);
            this.valueAGroupExpirationDate4.TabIndex = 296;
            // 
            // valueAGroupExpirationDate6
            // 
            this.valueAGroupExpirationDate6.Location = new System.Drawing.Point(265, 953);
            this.valueAGroupExpirationDate6.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.valueAGroupExpirationDate6.Name = "valueAGroupExpirationDate6";
            this.valueAGroupExpirationDate6.PromptChar = ' ';
            this.valueAGroupExpirationDate6.Size = new System.Drawing.Size(144, 21);
            this.valueAGroupExpirationDate6.TabIndex = 298;
            // 
            // seColumnAGroupNo1
            // 
            this.seColumnAGroupNo1.Location = new System.Drawing.Point(183, 28);
            this.seColumnAGroupNo1.MaxValue = 119;
            this.seColumnAGroupNo1.MinValue = 1;
            this.seColumnAGroupNo1.Name = "seColumnAGroupNo1";
            this.seColumnAGroupNo1.Nullable = true;
            this.seColumnAGroupNo1.PromptChar = ' ';
            this.seColumnAGroupNo1.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo1.TabIndex = 210;
            this.seColumnAGroupNo1.Value = 1;
            // 
            // seColumnAGroupNo2
            // 
            this.seColumnAGroupNo2.Location = new System.Drawing.Point(183, 53);
            this.seColumnAGroupNo2.MaxValue = 119;
            this.seColumnAGroupNo2.MinValue = 1;
            this.seColumnAGroupNo2.Name = "seColumnAGroupNo2";
            this.seColumnAGroupNo2.Nullable = true;
            this.seColumnAGroupNo2.PromptChar = ' ';
            this.seColumnAGroupNo2.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo2.TabIndex = 211;
            this.seColumnAGroupNo2.Value = 1;
            // 
            // seColumnAGroupExpirationDate6
            // 
            this.seColumnAGroupExpirationDate6.Location = new System.Drawing.Point(183, 953);
            this.seColumnAGroupExpirationDate6.MaxValue = 119;
            this.seColumnAGroupExpirationDate6.MinValue = 1;
            this.seColumnAGroupExpirationDate6.Name = "seColumnAGroupExpirationDate6";
            this.seColumnAGroupExpirationDate6.Nullable = true;
            this.seColumnAGroupExpirationDate6.PromptChar = ' ';
            this.seColumnAGroupExpirationDate6.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupExpirationDate6.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupExpirationDate6.TabIndex = 248;
            this.seColumnAGroupExpirationDate6.Value = 1;
            // 
            // seColumnAGroupExpirationDate4
            // 
            this.seColumnAGroupExpirationDate4.Location = new System.Drawing.Point(183, 903);
            this.seColumnAGroupExpirationDate4.MaxValue = 119;
            this.seColumnAGroupExpirationDate4.MinValue = 1;
            this.seColumnAGroupExpirationDate4.Name = "seColumnAGroupExpirationDate4";
            this.seColumnAGroupExpirationDate4.Nullable = true;
            this.seColumnAGroupExpirationDate4.PromptChar = ' ';
            this.seColumnAGroupExpirationDate4.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupExpirationDate4.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupExpirationDate4.TabIndex = 246;
            this.seColumnAGroupExpirationDate4.Value = 1;
            // 
            // seColumnAGroupExpirationDate3
            // 
            this.seColumnAGroupExpirationDate3.Location = new System.Drawing.Point(183, 878);
            this.seColumnAGroupExpirationDate3.MaxValue = 119;
            this.seColumnAGroupExpirationDate3.MinValue = 1;
            this.seColumnAGroupExpirationDate3.Name = "seColumnAGroupExpirationDate3";
            this.seColumnAGroupExpirationDate3.Nullable = true;
            this.seColumnAGroupExpirationDate3.PromptChar = ' ';
            this.seColumnAGroupExpirationDate3.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupExpirationDate3.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupExpirationDate3.TabIndex = 245;
            this.seColumnAGroupExpirationDate3.Value = 1;
            // 
            // seColumnAGroupExpirationDate2
            // 
            this.seColumnAGroupExpirationDate2.Location = new System.Drawing.Point(183, 853);
            this.seColumnAGroupExpirationDate2.MaxValue = 119;
            this.seColumnAGroupExpirationDate2.MinValue = 1;
            this.seColumnAGroupExpirationDate2.Name = "seColumnAGroupExpirationDate2";
            this.seColumnAGroupExpirationDate2.Nullable = true;
            this.seColumnAGroupExpirationDate2.PromptChar = ' ';
            this.seColumnAGroupExpirationDate2.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupExpirationDate2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupExpirationDate2.TabIndex = 244;
            this.seColumnAGroupExpirationDate2.Value = 1;
            // 
            // seColumnAGroupActivationDate6
            // 
            this.seColumnAGroupActivationDate6.Location = new System.Drawing.Point(183, 553);
            this.seColumnAGroupActivationDate6.MaxValue = 119;
            this.seColumnAGroupActivationDate6.MinValue = 1;
            this.seColumnAGroupActivationDate6.Name = "seColumnAGroupActivationDate6";
            this.seColumnAGroupActivationDate6.Nullable = true;
            this.seColumnAGroupActivationDate6.PromptChar = ' ';
            this.seColumnAGroupActivationDate6.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupActivationDate6.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupActivationDate6.TabIndex = 232;
            this.seColumnAGroupActivationDate6.Value = 1;
            // 
            // seColumnAGroupActivationDate5
            // 
            this.seColumnAGroupActivationDate5.Location = new System.Drawing.Point(183, 528);
            this.seColumnAGroupActivationDate5.MaxValue = 119;
            this.seColumnAGroupActivationDate5.MinValue = 1;
            this.seColumnAGroupActivationDate5.Name = "seColumnAGroupActivationDate5";
            this.seColumnAGroupActivationDate5.Nullable = true;
            this.seColumnAGroupActivationDate5.PromptChar = ' ';
            this.seColumnAGroupActivationDate5.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupActivationDate5.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupActivationDate5.TabIndex = 231;
            this.seColumnAGroupActivationDate5.Value = 1;
            // 
            // seColumnAGroupActivationDate4
            // 
            this.seColumnAGroupActivationDate4.Location = new System.Drawing.Point(183, 503);
            this.seColumnAGroupActivationDate4.MaxValue = 119;
            this.seColumnAGroupActivationDate4.MinValue = 1;
            this.seColumnAGroupActivationDate4.Name = "seColumnAGroupActivationDate4";
            this.seColumnAGroupActivationDate4.Nullable = true;
            this.seColumnAGroupActivationDate4.PromptChar = ' ';
            this.seColumnAGroupActivationDate4.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupActivationDate4.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupActivationDate4.TabIndex = 230;
            this.seColumnAGroupActivationDate4.Value = 1;
            // 
            // seColumnAGroupActivationDate3
            // 
            this.seColumnAGroupActivationDate3.Location = new System.Drawing.Point(183, 478);
            this.seColumnAGroupActivationDate3.MaxValue = 119;
            this.seColumnAGroupActivationDate3.MinValue = 1;
            this.seColumnAGroupActivationDate3.Name = "seColumnAGroupActivationDate3";
            this.seColumnAGroupActivationDate3.Nullable = true;
            this.seColumnAGroupActivationDate3.PromptChar = ' ';
            this.seColumnAGroupActivationDate3.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupActivationDate3.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupActivationDate3.TabIndex = 229;
            this.seColumnAGroupActivationDate3.Value = 1;
            // 
            // seColumnAGroupActivationDate2
            // 
            this.seColumnAGroupActivationDate2.Location = new System.Drawing.Point(183, 453);
            this.seColumnAGroupActivationDate2.MaxValue = 119;
            this.seColumnAGroupActivationDate2.MinValue = 1;
            this.seColumnAGroupActivationDate2.Name = "seColumnAGroupActivationDate2";
            this.seColumnAGroupActivationDate2.Nullable = true;
            this.seColumnAGroupActivationDate2.PromptChar = ' ';
            this.seColumnAGroupActivationDate2.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupActivationDate2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupActivationDate2.TabIndex = 228;
            this.seColumnAGroupActivationDate2.Value = 1;
            // 
            // seColumnAGroupActivationDate1
            // 
            this.seColumnAGroupActivationDate1.Location = new System.Drawing.Point(183, 428);
            this.seColumnAGroupActivationDate1.MaxValue = 119;
            this.seColumnAGroupActivationDate1.MinValue = 1;
            this.seColumnAGroupActivationDate1.Name = "seColumnAGroupActivationDate1";
            this.seColumnAGroupActivationDate1.Nullable = true;
            this.seColumnAGroupActivationDate1.PromptChar = ' ';
            this.seColumnAGroupActivationDate1.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupActivationDate1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupActivationDate1.TabIndex = 227;
            this.seColumnAGroupActivationDate1.Value = 1;
            // 
            // seColumnAGroupNo6
            // 
            this.seColumnAGroupNo6.Location = new System.Drawing.Point(183, 153);
            this.seColumnAGroupNo6.MaxValue = 119;
            this.seColumnAGroupNo6.MinValue = 1;
            this.seColumnAGroupNo6.Name = "seColumnAGroupNo6";
            this.seColumnAGroupNo6.Nullable = true;
            this.seColumnAGroupNo6.PromptChar = ' ';
            this.seColumnAGroupNo6.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo6.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo6.TabIndex = 216;
            this.seColumnAGroupNo6.Value = 1;
            // 
            // seColumnAGroupNo5
            // 
            this.seColumnAGroupNo5.Location = new System.Drawing.Point(183, 128);
            this.seColumnAGroupNo5.MaxValue = 119;
            this.seColumnAGroupNo5.MinValue = 1;
            this.seColumnAGroupNo5.Name = "seColumnAGroupNo5";
            this.seColumnAGroupNo5.Nullable = true;
            this.seColumnAGroupNo5.PromptChar = ' ';
            this.seColumnAGroupNo5.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo5.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo5.TabIndex = 215;
            this.seColumnAGroupNo5.Value = 1;
            // 
            // seColumnAGroupNo4
            // 
            this.seColumnAGroupNo4.Location = new System.Drawing.Point(183, 103);
            this.seColumnAGroupNo4.MaxValue = 119;
            this.seColumnAGroupNo4.MinValue = 1;
            this.seColumnAGroupNo4.Name = "seColumnAGroupNo4";
            this.seColumnAGroupNo4.Nullable = true;
            this.seColumnAGroupNo4.PromptChar = ' ';
            this.seColumnAGroupNo4.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo4.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo4.TabIndex = 214;
            this.seColumnAGroupNo4.Value = 1;
            // 
            // seColumnAGroupNo3
            // 
            this.seColumnAGroupNo3.Location = new System.Drawing.Point(183, 78);
            this.seColumnAGroupNo3.MaxValue = 119;
            this.seColumnAGroupNo3.MinValue = 1;
            this.seColumnAGroupNo3.Name = "seColumnAGroupNo3";
            this.seColumnAGroupNo3.Nullable = true;
            this.seColumnAGroupNo3.PromptChar = ' ';
            this.seColumnAGroupNo3.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo3.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo3.TabIndex = 213;
            this.seColumnAGroupNo3.Value = 1;
            // 
            // valueAGroupExpirationDate5
            // 
            this.valueAGroupExpirationDate5.Location = new System.Drawing.Point(265, 928);
            this.valueAGroupExpirationDate5.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.valueAGroupExpirationDate5.Name = "valueAGroupExpirationDate5";
            this.valueAGroupExpirationDate5.PromptChar = ' ';
            this.valueAGroupExpirationDate5.Size = new System.Drawing.Size(144, 21);
            this.valueAGroupExpirationDate5.TabIndex = 297;
            // 
            // seColumnAGroupExpirationDate5
            // 
            this.seColumnAGroupExpirationDate5.Location = new System.Drawing.Point(183, 928);
            this.seColumnAGroupExpirationDate5.MaxValue = 119;
            this.seColumnAGroupExpirationDate5.MinValue = 1;
            this.seColumnAGroupExpirationDate5.Name = "seColumnAGroupExpirationDate5";
            this.seColumnAGroupExpirationDate5.Nullable = true;
            this.seColumnAGroupExpirationDate5.PromptChar = ' ';
            this.seColumnAGroupExpirationDate5.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupExpirationDate5.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupExpirationDate5.TabIndex = 247;
            this.seColumnAGroupExpirationDate5.Value = 1;
            // 
            // lblAccessGroup7
            // 
            this.lblAccessGroup7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup7.AutoSize = true;
            this.lblAccessGroup7.Location = new System.Drawing.Point(3, 180);
            this.lblAccessGroup7.Name = "lblAccessGroup7";
            this.lblAccessGroup7.Size = new System.Drawing.Size(84, 14);
            this.lblAccessGroup7.TabIndex = 90;
            this.lblAccessGroup7.Text = "Access Group 7";
            // 
            // lblAccessGroup8
            // 
            this.lblAccessGroup8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup8.AutoSize = true;
            this.lblAccessGroup8.Location = new System.Drawing.Point(3, 205);
            this.lblAccessGroup8.Name = "lblAccessGroup8";
            this.lblAccessGroup8.Size = new System.Drawing.Size(84, 14);
            this.lblAccessGroup8.TabIndex = 98;
            this.lblAccessGroup8.Text = "Access Group 8";
            // 
            // lblAccessGroup9
            // 
            this.lblAccessGroup9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup9.AutoSize = true;
            this.lblAccessGroup9.Location = new System.Drawing.Point(3, 230);
            this.lblAccessGroup9.Name = "lblAccessGroup9";
            this.lblAccessGroup9.Size = new System.Drawing.Size(84, 14);
            this.lblAccessGroup9.TabIndex = 97;
            this.lblAccessGroup9.Text = "Access Group 9";
            // 
            // lblAccessGroup10
            // 
            this.lblAccessGroup10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup10.AutoSize = true;
            this.lblAccessGroup10.Location = new System.Drawing.Point(3, 255);
            this.lblAccessGroup10.Name = "lblAccessGroup10";
            this.lblAccessGroup10.Size = new System.Drawing.Size(91, 14);
            this.lblAccessGroup10.TabIndex = 96;
            this.lblAccessGroup10.Text = "Access Group 10";
            // 
            // lblAccessGroup11
            // 
            this.lblAccessGroup11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup11.AutoSize = true;
            this.lblAccessGroup11.Location = new System.Drawing.Point(3, 280);
            this.lblAccessGroup11.Name = "lblAccessGroup11";
            this.lblAccessGroup11.Size = new System.Drawing.Size(91, 14);
            this.lblAccessGroup11.TabIndex = 92;
            this.lblAccessGroup11.Text = "Access Group 11";
            // 
            // lblAccessGroup12
            // 
            this.lblAccessGroup12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup12.AutoSize = true;
            this.lblAccessGroup12.Location = new System.Drawing.Point(3, 305);
            this.lblAccessGroup12.Name = "lblAccessGroup12";
            this.lblAccessGroup12.Size = new System.Drawing.Size(91, 14);
            this.lblAccessGroup12.TabIndex = 91;
            this.lblAccessGroup12.Text = "Access Group 12";
            // 
            // lblAccessGroup13
            // 
            this.lblAccessGroup13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup13.AutoSize = true;
            this.lblAccessGroup13.Location = new System.Drawing.Point(3, 330);
            this.lblAccessGroup13.Name = "lblAccessGroup13";
            this.lblAccessGroup13.Size = new System.Drawing.Size(91, 14);
            this.lblAccessGroup13.TabIndex = 93;
            this.lblAccessGroup13.Text = "Access Group 13";
            // 
            // lblAccessGroup14
            // 
            this.lblAccessGroup14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup14.AutoSize = true;
            this.lblAccessGroup14.Location = new System.Drawing.Point(3, 355);
            this.lblAccessGroup14.Name = "lblAccessGroup14";
            this.lblAccessGroup14.Size = new System.Drawing.Size(91, 14);
            this.lblAccessGroup14.TabIndex = 94;
            this.lblAccessGroup14.Text = "Access Group 14";
            // 
            // lblAccessGroup15
            // 
            this.lblAccessGroup15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup15.AutoSize = true;
            this.lblAccessGroup15.Location = new System.Drawing.Point(3, 380);
            this.lblAccessGroup15.Name = "lblAccessGroup15";
            this.lblAccessGroup15.Size = new System.Drawing.Size(91, 14);
            this.lblAccessGroup15.TabIndex = 99;
            this.lblAccessGroup15.Text = "Access Group 15";
            // 
            // lblAccessGroup16
            // 
            this.lblAccessGroup16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessGroup16.AutoSize = true;
            this.lblAccessGroup16.Location = new System.Drawing.Point(3, 405);
            this.lblAccessGroup16.Name = "lblAccessGroup16";
            this.lblAccessGroup16.Size = new System.Drawing.Size(91, 14);
            this.lblAccessGroup16.TabIndex = 95;
            this.lblAccessGroup16.Text = "Access Group 16";
            // 
            // seColumnAGroupNo16
            // 
            this.seColumnAGroupNo16.Location = new System.Drawing.Point(183, 403);
            this.seColumnAGroupNo16.MaxValue = 119;
            this.seColumnAGroupNo16.MinValue = 1;
            this.seColumnAGroupNo16.Name = "seColumnAGroupNo16";
            this.seColumnAGroupNo16.Nullable = true;
            this.seColumnAGroupNo16.PromptChar = ' ';
            this.seColumnAGroupNo16.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo16.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo16.TabIndex = 226;
            this.seColumnAGroupNo16.Value = 1;
            // 
            // seColumnAGroupNo15
            // 
            this.seColumnAGroupNo15.Location = new System.Drawing.Point(183, 378);
            this.seColumnAGroupNo15.MaxValue = 119;
            this.seColumnAGroupNo15.MinValue = 1;
            this.seColumnAGroupNo15.Name = "seColumnAGroupNo15";
            this.seColumnAGroupNo15.Nullable = true;
            this.seColumnAGroupNo15.PromptChar = ' ';
            this.seColumnAGroupNo15.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo15.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo15.TabIndex = 225;
            this.seColumnAGroupNo15.Value = 1;
            // 
            // seColumnAGroupNo13
            // 
            this.seColumnAGroupNo13.Location = new System.Drawing.Point(183, 328);
            this.seColumnAGroupNo13.MaxValue = 119;
            this.seColumnAGroupNo13.MinValue = 1;
            this.seColumnAGroupNo13.Name = "seColumnAGroupNo13";
            this.seColumnAGroupNo13.Nullable = true;
            this.seColumnAGroupNo13.PromptChar = ' ';
            this.seColumnAGroupNo13.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo13.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo13.TabIndex = 223;
            this.seColumnAGroupNo13.Value = 1;
            // 
            // seColumnAGroupNo14
            // 
            this.seColumnAGroupNo14.Location = new System.Drawing.Point(183, 353);
            this.seColumnAGroupNo14.MaxValue = 119;
            this.seColumnAGroupNo14.MinValue = 1;
            this.seColumnAGroupNo14.Name = "seColumnAGroupNo14";
            this.seColumnAGroupNo14.Nullable = true;
            this.seColumnAGroupNo14.PromptChar = ' ';
            this.seColumnAGroupNo14.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo14.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo14.TabIndex = 224;
            this.seColumnAGroupNo14.Value = 1;
            // 
            // seColumnAGroupNo12
            // 
            this.seColumnAGroupNo12.Location = new System.Drawing.Point(183, 303);
            this.seColumnAGroupNo12.MaxValue = 119;
            this.seColumnAGroupNo12.MinValue = 1;
            this.seColumnAGroupNo12.Name = "seColumnAGroupNo12";
            this.seColumnAGroupNo12.Nullable = true;
            this.seColumnAGroupNo12.PromptChar = ' ';
            this.seColumnAGroupNo12.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo12.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo12.TabIndex = 222;
            this.seColumnAGroupNo12.Value = 1;
            // 
            // seColumnAGroupNo11
            // 
            this.seColumnAGroupNo11.Location = new System.Drawing.Point(183, 278);
            this.seColumnAGroupNo11.MaxValue = 119;
            this.seColumnAGroupNo11.MinValue = 1;
            this.seColumnAGroupNo11.Name = "seColumnAGroupNo11";
            this.seColumnAGroupNo11.Nullable = true;
            this.seColumnAGroupNo11.PromptChar = ' ';
            this.seColumnAGroupNo11.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo11.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo11.TabIndex = 221;
            this.seColumnAGroupNo11.Value = 1;
            // 
            // seColumnAGroupNo10
            // 
            this.seColumnAGroupNo10.Location = new System.Drawing.Point(183, 253);
            this.seColumnAGroupNo10.MaxValue = 119;
            this.seColumnAGroupNo10.MinValue = 1;
            this.seColumnAGroupNo10.Name = "seColumnAGroupNo10";
            this.seColumnAGroupNo10.Nullable = true;
            this.seColumnAGroupNo10.PromptChar = ' ';
            this.seColumnAGroupNo10.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo10.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo10.TabIndex = 220;
            this.seColumnAGroupNo10.Value = 1;
            // 
            // seColumnAGroupNo7
            // 
            this.seColumnAGroupNo7.Location = new System.Drawing.Point(183, 178);
            this.seColumnAGroupNo7.MaxValue = 119;
            this.seColumnAGroupNo7.MinValue = 1;
            this.seColumnAGroupNo7.Name = "seColumnAGroupNo7";
            this.seColumnAGroupNo7.Nullable = true;
            this.seColumnAGroupNo7.PromptChar = ' ';
            this.seColumnAGroupNo7.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo7.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo7.TabIndex = 217;
            this.seColumnAGroupNo7.Value = 1;
            // 
            // seColumnAGroupNo8
            // 
            this.seColumnAGroupNo8.Location = new System.Drawing.Point(183, 203);
            this.seColumnAGroupNo8.MaxValue = 119;
            this.seColumnAGroupNo8.MinValue = 1;
            this.seColumnAGroupNo8.Name = "seColumnAGroupNo8";
            this.seColumnAGroupNo8.Nullable = true;
            this.seColumnAGroupNo8.PromptChar = ' ';
            this.seColumnAGroupNo8.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo8.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo8.TabIndex = 218;
            this.seColumnAGroupNo8.Value = 1;
            // 
            // seColumnAGroupNo9
            // 
            this.seColumnAGroupNo9.Location = new System.Drawing.Point(183, 228);
            this.seColumnAGroupNo9.MaxValue = 119;
            this.seColumnAGroupNo9.MinValue = 1;
            this.seColumnAGroupNo9.Name = "seColumnAGroupNo9";
            this.seColumnAGroupNo9.Nullable = true;
            this.seColumnAGroupNo9.PromptChar = ' ';
            this.seColumnAGroupNo9.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupNo9.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupNo9.TabIndex = 219;
            this.seColumnAGroupNo9.Value = 1;
            // 
            // valueAGroupNo7
            // 
            this.valueAGroupNo7.CustomPartitioning = false;
            this.valueAGroupNo7.DtLookup = null;
            this.valueAGroupNo7.IncCount = false;
            this.valueAGroupNo7.Location = new System.Drawing.Point(265, 178);
            this.valueAGroupNo7.LookUpQuery = null;
            this.valueAGroupNo7.Name = "valueAGroupNo7";
            this.valueAGroupNo7.NoCaching = false;
            this.valueAGroupNo7.PageSize = 10;
            this.valueAGroupNo7.ParamList = null;
            this.valueAGroupNo7.ParamWhereString = null;
            this.valueAGroupNo7.SetInLoading = null;
            this.valueAGroupNo7.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo7.TabIndex = 267;
            // 
            // valueAGroupNo8
            // 
            this.valueAGroupNo8.CustomPartitioning = false;
            this.valueAGroupNo8.DtLookup = null;
            this.valueAGroupNo8.IncCount = false;
            this.valueAGroupNo8.Location = new System.Drawing.Point(265, 203);
            this.valueAGroupNo8.LookUpQuery = null;
            this.valueAGroupNo8.Name = "valueAGroupNo8";
            this.valueAGroupNo8.NoCaching = false;
            this.valueAGroupNo8.PageSize = 10;
            this.valueAGroupNo8.ParamList = null;
            this.valueAGroupNo8.ParamWhereString = null;
            this.valueAGroupNo8.SetInLoading = null;
            this.valueAGroupNo8.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo8.TabIndex = 268;
            // 
            // valueAGroupNo9
            // 
            this.valueAGroupNo9.CustomPartitioning = false;
            this.valueAGroupNo9.DtLookup = null;
            this.valueAGroupNo9.IncCount = false;
            this.valueAGroupNo9.Location = new System.Drawing.Point(265, 228);
            this.valueAGroupNo9.LookUpQuery = null;
            this.valueAGroupNo9.Name = "valueAGroupNo9";
            this.valueAGroupNo9.NoCaching = false;
            this.valueAGroupNo9.PageSize = 10;
            this.valueAGroupNo9.ParamList = null;
            this.valueAGroupNo9.ParamWhereString = null;
            this.valueAGroupNo9.SetInLoading = null;
            this.valueAGroupNo9.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo9.TabIndex = 269;
            // 
            // valueAGroupNo10
            // 
            this.valueAGroupNo10.CustomPartitioning = false;
            this.valueAGroupNo10.DtLookup = null;
            this.valueAGroupNo10.IncCount = false;
            this.valueAGroupNo10.Location = new System.Drawing.Point(265, 253);
            this.valueAGroupNo10.LookUpQuery = null;
            this.valueAGroupNo10.Name = "valueAGroupNo10";
            this.valueAGroupNo10.NoCaching = false;
            this.valueAGroupNo10.PageSize = 10;
            this.valueAGroupNo10.ParamList = null;
            this.valueAGroupNo10.ParamWhereString = null;
            this.valueAGroupNo10.SetInLoading = null;
            this.valueAGroupNo10.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo10.TabIndex = 270;
            // 
            // valueAGroupNo11
            // 
            this.valueAGroupNo11.CustomPartitioning = false;
            this.valueAGroupNo11.DtLookup = null;
            this.valueAGroupNo11.IncCount = false;
            this.valueAGroupNo11.Location = new System.Drawing.Point(265, 278);
            this.valueAGroupNo11.LookUpQuery = null;
            this.valueAGroupNo11.Name = "valueAGroupNo11";
            this.valueAGroupNo11.NoCaching = false;
            this.valueAGroupNo11.PageSize = 10;
            this.valueAGroupNo11.ParamList = null;
            this.valueAGroupNo11.ParamWhereString = null;
            this.valueAGroupNo11.SetInLoading = null;
            this.valueAGroupNo11.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo11.TabIndex = 271;
            // 
            // valueAGroupNo12
            // 
            this.valueAGroupNo12.CustomPartitioning = false;
            this.valueAGroupNo12.DtLookup = null;
            this.valueAGroupNo12.IncCount = false;
            this.valueAGroupNo12.Location = new System.Drawing.Point(265, 303);
            this.valueAGroupNo12.LookUpQuery = null;
            this.valueAGroupNo12.Name = "valueAGroupNo12";
            this.valueAGroupNo12.NoCaching = false;
            this.valueAGroupNo12.PageSize = 10;
            this.valueAGroupNo12.ParamList = null;
            this.valueAGroupNo12.ParamWhereString = null;
            this.valueAGroupNo12.SetInLoading = null;
            this.valueAGroupNo12.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo12.TabIndex = 272;
            // 
            // valueAGroupNo13
            // 
            this.valueAGroupNo13.CustomPartitioning = false;
            this.valueAGroupNo13.DtLookup = null;
            this.valueAGroupNo13.IncCount = false;
            this.valueAGroupNo13.Location = new System.Drawing.Point(265, 328);
            this.valueAGroupNo13.LookUpQuery = null;
            this.valueAGroupNo13.Name = "valueAGroupNo13";
            this.valueAGroupNo13.NoCaching = false;
            this.valueAGroupNo13.PageSize = 10;
            this.valueAGroupNo13.ParamList = null;
            this.valueAGroupNo13.ParamWhereString = null;
            this.valueAGroupNo13.SetInLoading = null;
            this.valueAGroupNo13.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo13.TabIndex = 273;
            // 
            // valueAGroupNo14
            // 
            this.valueAGroupNo14.CustomPartitioning = false;
            this.valueAGroupNo14.DtLookup = null;
            this.valueAGroupNo14.IncCount = false;
            this.valueAGroupNo14.Location = new System.Drawing.Point(265, 353);
            this.valueAGroupNo14.LookUpQuery = null;
            this.valueAGroupNo14.Name = "valueAGroupNo14";
            this.valueAGroupNo14.NoCaching = false;
            this.valueAGroupNo14.PageSize = 10;
            this.valueAGroupNo14.ParamList = null;
            this.valueAGroupNo14.ParamWhereString = null;
            this.valueAGroupNo14.SetInLoading = null;
            this.valueAGroupNo14.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo14.TabIndex = 274;
            // 
            // valueAGroupNo15
            // 
            this.valueAGroupNo15.CustomPartitioning = false;
            this.valueAGroupNo15.DtLookup = null;
            this.valueAGroupNo15.IncCount = false;
            this.valueAGroupNo15.Location = new System.Drawing.Point(265, 378);
            this.valueAGroupNo15.LookUpQuery = null;
            this.valueAGroupNo15.Name = "valueAGroupNo15";
            this.valueAGroupNo15.NoCaching = false;
            this.valueAGroupNo15.PageSize = 10;
            this.valueAGroupNo15.ParamList = null;
            this.valueAGroupNo15.ParamWhereString = null;
            this.valueAGroupNo15.SetInLoading = null;
            this.valueAGroupNo15.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo15.TabIndex = 275;
            // 
            // valueAGroupNo16
            // 
            this.valueAGroupNo16.CustomPartitioning = false;
            this.valueAGroupNo16.DtLookup = null;
            this.valueAGroupNo16.IncCount = false;
            this.valueAGroupNo16.Location = new System.Drawing.Point(265, 403);
            this.valueAGroupNo16.LookUpQuery = null;
            this.valueAGroupNo16.Name = "valueAGroupNo16";
            this.valueAGroupNo16.NoCaching = false;
            this.valueAGroupNo16.PageSize = 10;
            this.valueAGroupNo16.ParamList = null;
            this.valueAGroupNo16.ParamWhereString = null;
            this.valueAGroupNo16.SetInLoading = null;
            this.valueAGroupNo16.Size = new System.Drawing.Size(221, 21);
            this.valueAGroupNo16.TabIndex = 276;
            // 
            // lblAAccessGroup12Date
            // 
            this.lblAAccessGroup12Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup12Date.AutoSize = true;
            this.lblAAccessGroup12Date.Location = new System.Drawing.Point(3, 705);
            this.lblAAccessGroup12Date.Name = "lblAAccessGroup12Date";
            this.lblAAccessGroup12Date.Size = new System.Drawing.Size(170, 14);
            this.lblAAccessGroup12Date.TabIndex = 120;
            this.lblAAccessGroup12Date.Text = "Access Group 12 Activation Date";
            // 
            // lblAAccessGroup13Date
            // 
            this.lblAAccessGroup13Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup13Date.AutoSize = true;
            this.lblAAccessGroup13Date.Location = new System.Drawing.Point(3, 730);
            this.lblAAccessGroup13Date.Name = "lblAAccessGroup13Date";
            this.lblAAccessGroup13Date.Size = new System.Drawing.Size(170, 14);
            this.lblAAccessGroup13Date.TabIndex = 121;
            this.lblAAccessGroup13Date.Text = "Access Group 13 Activation Date";
            // 
            // lblAAccessGroup14Date
            // 
            this.lblAAccessGroup14Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup14Date.AutoSize = true;
            this.lblAAccessGroup14Date.Location = new System.Drawing.Point(3, 755);
            this.lblAAccessGroup14Date.Name = "lblAAccessGroup14Date";
            this.lblAAccessGroup14Date.Size = new System.Drawing.Size(170, 14);
            this.lblAAccessGroup14Date.TabIndex = 122;
            this.lblAAccessGroup14Date.Text = "Access Group 14 Activation Date";
            // 
            // lblXAccessGroup7Date
            // 
            this.lblXAccessGroup7Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup7Date.AutoSize = true;
            this.lblXAccessGroup7Date.Location = new System.Drawing.Point(3, 980);
            this.lblXAccessGroup7Date.Name = "lblXAccessGroup7Date";
            this.lblXAccessGroup7Date.Size = new System.Drawing.Size(165, 14);
            this.lblXAccessGroup7Date.TabIndex = 125;
            this.lblXAccessGroup7Date.Text = "Access Group 7 Expiration Date";
            // 
            // lblXAccessGroup8Date
            // 
            this.lblXAccessGroup8Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup8Date.AutoSize = true;
            this.lblXAccessGroup8Date.Location = new System.Drawing.Point(3, 1005);
            this.lblXAccessGroup8Date.Name = "lblXAccessGroup8Date";
            this.lblXAccessGroup8Date.Size = new System.Drawing.Size(165, 14);
            this.lblXAccessGroup8Date.TabIndex = 126;
            this.lblXAccessGroup8Date.Text = "Access Group 8 Expiration Date";
            // 
            // lblXAccessGroup9Date
            // 
            this.lblXAccessGroup9Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup9Date.AutoSize = true;
            this.lblXAccessGroup9Date.Location = new System.Drawing.Point(3, 1030);
            this.lblXAccessGroup9Date.Name = "lblXAccessGroup9Date";
            this.lblXAccessGroup9Date.Size = new System.Drawing.Size(165, 14);
            this.lblXAccessGroup9Date.TabIndex = 127;
            this.lblXAccessGroup9Date.Text = "Access Group 9 Expiration Date";
            // 
            // lblXAccessGroup10Date
            // 
            this.lblXAccessGroup10Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup10Date.AutoSize = true;
            this.lblXAccessGroup10Date.Location = new System.Drawing.Point(3, 1055);
            this.lblXAccessGroup10Date.Name = "lblXAccessGroup10Date";
            this.lblXAccessGroup10Date.Size = new System.Drawing.Size(171, 14);
            this.lblXAccessGroup10Date.TabIndex = 128;
            this.lblXAccessGroup10Date.Text = "Access Group 10 Expiration Date";
            // 
            // lblXAccessGroup11Date
            // 
            this.lblXAccessGroup11Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup11Date.AutoSize = true;
            this.lblXAccessGroup11Date.Location = new System.Drawing.Point(3, 1080);
            this.lblXAccessGroup11Date.Name = "lblXAccessGroup11Date";
            this.lblXAccessGroup11Date.Size = new System.Drawing.Size(171, 14);
            this.lblXAccessGroup11Date.TabIndex = 129;
            this.lblXAccessGroup11Date.Text = "Access Group 11 Expiration Date";
            // 
            // lblXAccessGroup12Date
            // 
            this.lblXAccessGroup12Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup12Date.AutoSize = true;
            this.lblXAccessGroup12Date.Location = new System.Drawing.Point(3, 1105);
            this.lblXAccessGroup12Date.Name = "lblXAccessGroup12Date";
            this.lblXAccessGroup12Date.Size = new System.Drawing.Size(171, 14);
            this.lblXAccessGroup12Date.TabIndex = 130;
            this.lblXAccessGroup12Date.Text = "Access Group 12 Expiration Date";
            // 
            // lblXAccessGroup13Date
            // 
            this.lblXAccessGroup13Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup13Date.AutoSize = true;
            this.lblXAccessGroup13Date.Location = new System.Drawing.Point(3, 1130);
            this.lblXAccessGroup13Date.Name = "lblXAccessGroup13Date";
            this.lblXAccessGroup13Date.Size = new System.Drawing.Size(171, 14);
            this.lblXAccessGroup13Date.TabIndex = 131;
            this.lblXAccessGroup13Date.Text = "Access Group 13 Expiration Date";
            // 
            // lblAAccessGroup11Date
            // 
            this.lblAAccessGroup11Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup11Date.AutoSize = true;
            this.lblAAccessGroup11Date.Location = new System.Drawing.Point(3, 680);
            this.lblAAccessGroup11Date.Name = "lblAAccessGroup11Date";
            this.lblAAccessGroup11Date.Size = new System.Drawing.Size(170, 14);
            this.lblAAccessGroup11Date.TabIndex = 132;
            this.lblAAccessGroup11Date.Text = "Access Group 11 Activation Date";
            // 
            // lblAAccessGroup10Date
            // 
            this.lblAAccessGroup10Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup10Date.AutoSize = true;
            this.lblAAccessGroup10Date.Location = new System.Drawing.Point(3, 655);
            this.lblAAccessGroup10Date.Name = "lblAAccessGroup10Date";
            this.lblAAccessGroup10Date.Size = new System.Drawing.Size(170, 14);
            this.lblAAccessGroup10Date.TabIndex = 133;
            this.lblAAccessGroup10Date.Text = "Access Group 10 Activation Date";
            // 
            // lblAAccessGroup9Date
            // 
            this.lblAAccessGroup9Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup9Date.AutoSize = true;
            this.lblAAccessGroup9Date.Location = new System.Drawing.Point(3, 630);
            this.lblAAccessGroup9Date.Name = "lblAAccessGroup9Date";
            this.lblAAccessGroup9Date.Size = new System.Drawing.Size(164, 14);
            this.lblAAccessGroup9Date.TabIndex = 134;
            this.lblAAccessGroup9Date.Text = "Access Group 9 Activation Date";
            // 
            // lblAAccessGroup7Date
            // 
            this.lblAAccessGroup7Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup7Date.AutoSize = true;
            this.lblAAccessGroup7Date.Location = new System.Drawing.Point(3, 580);
            this.lblAAccessGroup7Date.Name = "lblAAccessGroup7Date";
            this.lblAAccessGroup7Date.Size = new System.Drawing.Size(164, 14);
            this.lblAAccessGroup7Date.TabIndex = 124;
            this.lblAAccessGroup7Date.Text = "Access Group 7 Activation Date";
            // 
            // lblAAccessGroup8Date
            // 
            this.lblAAccessGroup8Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup8Date.AutoSize = true;
            this.lblAAccessGroup8Date.Location = new System.Drawing.Point(3, 605);
            this.lblAAccessGroup8Date.Name = "lblAAccessGroup8Date";
            this.lblAAccessGroup8Date.Size = new System.Drawing.Size(164, 14);
            this.lblAAccessGroup8Date.TabIndex = 123;
            this.lblAAccessGroup8Date.Text = "Access Group 8 Activation Date";
            // 
            // lblAAccessGroup15Date
            // 
            this.lblAAccessGroup15Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup15Date.AutoSize = true;
            this.lblAAccessGroup15Date.Location = new System.Drawing.Point(3, 780);
            this.lblAAccessGroup15Date.Name = "lblAAccessGroup15Date";
            this.lblAAccessGroup15Date.Size = new System.Drawing.Size(170, 14);
            this.lblAAccessGroup15Date.TabIndex = 135;
            this.lblAAccessGroup15Date.Text = "Access Group 15 Activation Date";
            // 
            // lblAAccessGroup16Date
            // 
            this.lblAAccessGroup16Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAAccessGroup16Date.AutoSize = true;
            this.lblAAccessGroup16Date.Location = new System.Drawing.Point(3, 805);
            this.lblAAccessGroup16Date.Name = "lblAAccessGroup16Date";
            this.lblAAccessGroup16Date.Size = new System.Drawing.Size(170, 14);
            this.lblAAccessGroup16Date.TabIndex = 136;
            this.lblAAccessGroup16Date.Text = "Access Group 16 Activation Date";
            // 
            // lblXAccessGroup14Date
            // 
            this.lblXAccessGroup14Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup14Date.AutoSize = true;
            this.lblXAccessGroup14Date.Location = new System.Drawing.Point(3, 1155);
            this.lblXAccessGroup14Date.Name = "lblXAccessGroup14Date";
            this.lblXAccessGroup14Date.Size = new System.Drawing.Size(171, 14);
            this.lblXAccessGroup14Date.TabIndex = 137;
            this.lblXAccessGroup14Date.Text = "Access Group 14 Expiration Date";
            // 
            // lblXAccessGroup15Date
            // 
            this.lblXAccessGroup15Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup15Date.AutoSize = true;
            this.lblXAccessGroup15Date.Location = new System.Drawing.Point(3, 1180);
            this.lblXAccessGroup15Date.Name = "lblXAccessGroup15Date";
            this.lblXAccessGroup15Date.Size = new System.Drawing.Size(171, 14);
            this.lblXAccessGroup15Date.TabIndex = 138;
            this.lblXAccessGroup15Date.Text = "Access Group 15 Expiration Date";
            // 
            // lblXAccessGroup16Date
            // 
            this.lblXAccessGroup16Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblXAccessGroup16Date.AutoSize = true;
            this.lblXAccessGroup16Date.Location = new System.Drawing.Point(3, 1205);
            this.lblXAccessGroup16Date.Name = "lblXAccessGroup16Date";
            this.lblXAccessGroup16Date.Size = new System.Drawing.Size(171, 14);
            this.lblXAccessGroup16Date.TabIndex = 139;
            this.lblXAccessGroup16Date.Text = "Access Group 16 Expiration Date";
            // 
            // seColumnAGroupActivationDate10
            // 
            this.seColumnAGroupActivationDate10.Location = new System.Drawing.Point(183, 653);
            this.seColumnAGroupActivationDate10.MaxValue = 119;
            this.seColumnAGroupActivationDate10.MinValue = 1;
            this.seColumnAGroupActivationDate10.Name = "seColumnAGroupActivationDate10";
            this.seColumnAGroupActivationDate10.Nullable = true;
            this.seColumnAGroupActivationDate10.PromptChar = ' ';
            this.seColumnAGroupActivationDate10.Size = new System.Drawing.Size(76, 21);
            this.seColumnAGroupActivationDate10.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAGroupActivationDate10.TabIndex = 236;
            this.seColumnAGroupActivationDate10.Value = 1;
            // 
            // seColumnAGroupActivationDate11
            // 
            this.seColumnAGroupActivationDate11.Location = new System.Drawing.Point(183, 678);
            this.seColumnAGroupActivationDate11.MaxValue = 119;
            this.seColumnAGroupActivationDate11.MinValue = 1;
            this.seColumnAGroupActivationDate11.Name = "seColumnAGroupActivationDate11";
        }
    }
}
