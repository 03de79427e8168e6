/*
 * Configures screen controls: column spinners ranged 1–119 that default to 1, date-time editors,
 * and a three-column table that places labels, spinners and values.
 */
#region Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

#endregion
namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        /// <summary>
        /// Rows sit 25 pixels apart, matching the table's 25-pixel row height, for example at y
        /// 703, 728 and 753.
        /// </summary>
        private void InitializeComponentPart5()
        {
            seColumnAGroupActivationDate11.Nullable = true;
            seColumnAGroupActivationDate11.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate11).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupActivationDate11.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate11).TabIndex = 237;
            seColumnAGroupActivationDate11.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupActivationDate12).Location = new System.Drawing.Point(183, 703);
            seColumnAGroupActivationDate12.MaxValue = 119;
            seColumnAGroupActivationDate12.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate12).Name = "seColumnAGroupActivationDate12";
            seColumnAGroupActivationDate12.Nullable = true;
            seColumnAGroupActivationDate12.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate12).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupActivationDate12.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate12).TabIndex = 238;
            seColumnAGroupActivationDate12.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupActivationDate13).Location = new System.Drawing.Point(183, 728);
            seColumnAGroupActivationDate13.MaxValue = 119;
            seColumnAGroupActivationDate13.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate13).Name = "seColumnAGroupActivationDate13";
            seColumnAGroupActivationDate13.Nullable = true;
            seColumnAGroupActivationDate13.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate13).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupActivationDate13.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate13).TabIndex = 239;
            seColumnAGroupActivationDate13.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupActivationDate14).Location = new System.Drawing.Point(183, 753);
            seColumnAGroupActivationDate14.MaxValue = 119;
            seColumnAGroupActivationDate14.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate14).Name = "seColumnAGroupActivationDate14";
            seColumnAGroupActivationDate14.Nullable = true;
            seColumnAGroupActivationDate14.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate14).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupActivationDate14.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate14).TabIndex = 240;
            seColumnAGroupActivationDate14.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupActivationDate15).Location = new System.Drawing.Point(183, 778);
            seColumnAGroupActivationDate15.MaxValue = 119;
            seColumnAGroupActivationDate15.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate15).Name = "seColumnAGroupActivationDate15";
            seColumnAGroupActivationDate15.Nullable = true;
            seColumnAGroupActivationDate15.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate15).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupActivationDate15.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate15).TabIndex = 241;
            seColumnAGroupActivationDate15.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupActivationDate7).Location = new System.Drawing.Point(183, 578);
            seColumnAGroupActivationDate7.MaxValue = 119;
            seColumnAGroupActivationDate7.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate7).Name = "seColumnAGroupActivationDate7";
            seColumnAGroupActivationDate7.Nullable = true;
            seColumnAGroupActivationDate7.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate7).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupActivationDate7.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate7).TabIndex = 233;
            seColumnAGroupActivationDate7.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupActivationDate8).Location = new System.Drawing.Point(183, 603);
            seColumnAGroupActivationDate8.MaxValue = 119;
            seColumnAGroupActivationDate8.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate8).Name = "seColumnAGroupActivationDate8";
            seColumnAGroupActivationDate8.Nullable = true;
            seColumnAGroupActivationDate8.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate8).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupActivationDate8.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate8).TabIndex = 234;
            seColumnAGroupActivationDate8.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupActivationDate9).Location = new System.Drawing.Point(183, 628);
            seColumnAGroupActivationDate9.MaxValue = 119;
            seColumnAGroupActivationDate9.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate9).Name = "seColumnAGroupActivationDate9";
            seColumnAGroupActivationDate9.Nullable = true;
            seColumnAGroupActivationDate9.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate9).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupActivationDate9.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate9).TabIndex = 235;
            seColumnAGroupActivationDate9.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupActivationDate16).Location = new System.Drawing.Point(183, 803);
            seColumnAGroupActivationDate16.MaxValue = 119;
            seColumnAGroupActivationDate16.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate16).Name = "seColumnAGroupActivationDate16";
            seColumnAGroupActivationDate16.Nullable = true;
            seColumnAGroupActivationDate16.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate16).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupActivationDate16.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupActivationDate16).TabIndex = 242;
            seColumnAGroupActivationDate16.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate1).Location = new System.Drawing.Point(183, 828);
            seColumnAGroupExpirationDate1.MaxValue = 119;
            seColumnAGroupExpirationDate1.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate1).Name = "seColumnAGroupExpirationDate1";
            seColumnAGroupExpirationDate1.Nullable = true;
            seColumnAGroupExpirationDate1.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate1).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate1).TabIndex = 243;
            seColumnAGroupExpirationDate1.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate7).Location = new System.Drawing.Point(183, 978);
            seColumnAGroupExpirationDate7.MaxValue = 119;
            seColumnAGroupExpirationDate7.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate7).Name = "seColumnAGroupExpirationDate7";
            seColumnAGroupExpirationDate7.Nullable = true;
            seColumnAGroupExpirationDate7.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate7).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate7.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate7).TabIndex = 249;
            seColumnAGroupExpirationDate7.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate8).Location = new System.Drawing.Point(183, 1003);
            seColumnAGroupExpirationDate8.MaxValue = 119;
            seColumnAGroupExpirationDate8.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate8).Name = "seColumnAGroupExpirationDate8";
            seColumnAGroupExpirationDate8.Nullable = true;
            seColumnAGroupExpirationDate8.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate8).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate8.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate8).TabIndex = 250;
            seColumnAGroupExpirationDate8.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate9).Location = new System.Drawing.Point(183, 1028);
            seColumnAGroupExpirationDate9.MaxValue = 119;
            seColumnAGroupExpirationDate9.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate9).Name = "seColumnAGroupExpirationDate9";
            seColumnAGroupExpirationDate9.Nullable = true;
            seColumnAGroupExpirationDate9.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate9).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate9.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate9).TabIndex = 251;
            seColumnAGroupExpirationDate9.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate10).Location = new System.Drawing.Point(183, 1053);
            seColumnAGroupExpirationDate10.MaxValue = 119;
            seColumnAGroupExpirationDate10.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate10).Name = "seColumnAGroupExpirationDate10";
            seColumnAGroupExpirationDate10.Nullable = true;
            seColumnAGroupExpirationDate10.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate10).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate10.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate10).TabIndex = 252;
            seColumnAGroupExpirationDate10.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate11).Location = new System.Drawing.Point(183, 1078);
            seColumnAGroupExpirationDate11.MaxValue = 119;
            seColumnAGroupExpirationDate11.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate11).Name = "seColumnAGroupExpirationDate11";
            seColumnAGroupExpirationDate11.Nullable = true;
            seColumnAGroupExpirationDate11.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate11).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate11.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate11).TabIndex = 253;
            seColumnAGroupExpirationDate11.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate12).Location = new System.Drawing.Point(183, 1103);
            seColumnAGroupExpirationDate12.MaxValue = 119;
            seColumnAGroupExpirationDate12.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate12).Name = "seColumnAGroupExpirationDate12";
            seColumnAGroupExpirationDate12.Nullable = true;
            seColumnAGroupExpirationDate12.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate12).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate12.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate12).TabIndex = 254;
            seColumnAGroupExpirationDate12.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate13).Location = new System.Drawing.Point(183, 1128);
            seColumnAGroupExpirationDate13.MaxValue = 119;
            seColumnAGroupExpirationDate13.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate13).Name = "seColumnAGroupExpirationDate13";
            seColumnAGroupExpirationDate13.Nullable = true;
            seColumnAGroupExpirationDate13.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate13).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate13.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate13).TabIndex = 255;
            seColumnAGroupExpirationDate13.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate14).Location = new System.Drawing.Point(183, 1153);
            seColumnAGroupExpirationDate14.MaxValue = 119;
            seColumnAGroupExpirationDate14.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate14).Name = "seColumnAGroupExpirationDate14";
            seColumnAGroupExpirationDate14.Nullable = true;
            seColumnAGroupExpirationDate14.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate14).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate14.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate14).TabIndex = 256;
            seColumnAGroupExpirationDate14.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate15).Location = new System.Drawing.Point(183, 1178);
            seColumnAGroupExpirationDate15.MaxValue = 119;
            seColumnAGroupExpirationDate15.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate15).Name = "seColumnAGroupExpirationDate15";
            seColumnAGroupExpirationDate15.Nullable = true;
            seColumnAGroupExpirationDate15.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate15).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate15.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate15).TabIndex = 257;
            seColumnAGroupExpirationDate15.Value = 1;

            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate16).Location = new System.Drawing.Point(183, 1203);
            seColumnAGroupExpirationDate16.MaxValue = 119;
            seColumnAGroupExpirationDate16.MinValue = 1;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate16).Name = "seColumnAGroupExpirationDate16";
            seColumnAGroupExpirationDate16.Nullable = true;
            seColumnAGroupExpirationDate16.PromptChar = ' ';
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate16).Size = new System.Drawing.Size(76, 21);
            seColumnAGroupExpirationDate16.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            ((System.Windows.Forms.Control)seColumnAGroupExpirationDate16).TabIndex = 258;
            seColumnAGroupExpirationDate16.Value = 1;

            ((System.Windows.Forms.Control)valueAGroupActivationDate10).Location = new System.Drawing.Point(265, 653);
            valueAGroupActivationDate10.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate10).Name = "valueAGroupActivationDate10";
            valueAGroupActivationDate10.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate10).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate10).TabIndex = 286;

            ((System.Windows.Forms.Control)valueAGroupActivationDate11).Location = new System.Drawing.Point(265, 678);
            valueAGroupActivationDate11.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate11).Name = "valueAGroupActivationDate11";
            valueAGroupActivationDate11.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate11).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate11).TabIndex = 287;

            ((System.Windows.Forms.Control)valueAGroupActivationDate9).Location = new System.Drawing.Point(265, 628);
            valueAGroupActivationDate9.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate9).Name = "valueAGroupActivationDate9";
            valueAGroupActivationDate9.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate9).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate9).TabIndex = 285;

            ((System.Windows.Forms.Control)valueAGroupActivationDate12).Location = new System.Drawing.Point(265, 703);
            valueAGroupActivationDate12.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate12).Name = "valueAGroupActivationDate12";
            valueAGroupActivationDate12.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate12).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate12).TabIndex = 288;

            ((System.Windows.Forms.Control)valueAGroupActivationDate13).Location = new System.Drawing.Point(265, 728);
            valueAGroupActivationDate13.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate13).Name = "valueAGroupActivationDate13";
            valueAGroupActivationDate13.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate13).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate13).TabIndex = 289;

            ((System.Windows.Forms.Control)valueAGroupActivationDate14).Location = new System.Drawing.Point(265, 753);
            valueAGroupActivationDate14.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate14).Name = "valueAGroupActivationDate14";
            valueAGroupActivationDate14.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate14).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate14).TabIndex = 290;

            ((System.Windows.Forms.Control)valueAGroupActivationDate7).Location = new System.Drawing.Point(265, 578);
            valueAGroupActivationDate7.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate7).Name = "valueAGroupActivationDate7";
            valueAGroupActivationDate7.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate7).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate7).TabIndex = 283;

            ((System.Windows.Forms.Control)valueAGroupActivationDate8).Location = new System.Drawing.Point(265, 603);
            valueAGroupActivationDate8.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate8).Name = "valueAGroupActivationDate8";
            valueAGroupActivationDate8.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate8).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate8).TabIndex = 284;

            ((System.Windows.Forms.Control)valueAGroupActivationDate15).Location = new System.Drawing.Point(265, 778);
            valueAGroupActivationDate15.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate15).Name = "valueAGroupActivationDate15";
            valueAGroupActivationDate15.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate15).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate15).TabIndex = 291;

            ((System.Windows.Forms.Control)valueAGroupActivationDate16).Location = new System.Drawing.Point(265, 803);
            valueAGroupActivationDate16.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupActivationDate16).Name = "valueAGroupActivationDate16";
            valueAGroupActivationDate16.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupActivationDate16).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupActivationDate16).TabIndex = 292;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate7).Location = new System.Drawing.Point(265, 978);
            valueAGroupExpirationDate7.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate7).Name = "valueAGroupExpirationDate7";
            valueAGroupExpirationDate7.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate7).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate7).TabIndex = 299;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate8).Location = new System.Drawing.Point(265, 1003);
            valueAGroupExpirationDate8.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate8).Name = "valueAGroupExpirationDate8";
            valueAGroupExpirationDate8.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate8).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate8).TabIndex = 300;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate9).Location = new System.Drawing.Point(265, 1028);
            valueAGroupExpirationDate9.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate9).Name = "valueAGroupExpirationDate9";
            valueAGroupExpirationDate9.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate9).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate9).TabIndex = 301;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate10).Location = new System.Drawing.Point(265, 1053);
            valueAGroupExpirationDate10.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate10).Name = "valueAGroupExpirationDate10";
            valueAGroupExpirationDate10.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate10).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate10).TabIndex = 302;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate11).Location = new System.Drawing.Point(265, 1078);
            valueAGroupExpirationDate11.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate11).Name = "valueAGroupExpirationDate11";
            valueAGroupExpirationDate11.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate11).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate11).TabIndex = 303;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate12).Location = new System.Drawing.Point(265, 1103);
            valueAGroupExpirationDate12.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate12).Name = "valueAGroupExpirationDate12";
            valueAGroupExpirationDate12.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate12).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate12).TabIndex = 304;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate13).Location = new System.Drawing.Point(265, 1128);
            valueAGroupExpirationDate13.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate13).Name = "valueAGroupExpirationDate13";
            valueAGroupExpirationDate13.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate13).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate13).TabIndex = 305;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate14).Location = new System.Drawing.Point(265, 1153);
            valueAGroupExpirationDate14.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate14).Name = "valueAGroupExpirationDate14";
            valueAGroupExpirationDate14.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate14).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate14).TabIndex = 306;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate15).Location = new System.Drawing.Point(265, 1178);
            valueAGroupExpirationDate15.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate15).Name = "valueAGroupExpirationDate15";
            valueAGroupExpirationDate15.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate15).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate15).TabIndex = 307;

            ((System.Windows.Forms.Control)valueAGroupExpirationDate16).Location = new System.Drawing.Point(265, 1203);
            valueAGroupExpirationDate16.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            ((System.Windows.Forms.Control)valueAGroupExpirationDate16).Name = "valueAGroupExpirationDate16";
            valueAGroupExpirationDate16.PromptChar = ' ';
            ((System.Windows.Forms.Control)valueAGroupExpirationDate16).Size = new System.Drawing.Size(144, 21);
            ((System.Windows.Forms.Control)valueAGroupExpirationDate16).TabIndex = 308;

            //
            // tpControl
            //
            ((System.Windows.Forms.ScrollableControl)tpControl).AutoScroll = true;
            ((System.Windows.Forms.Control)tpControl).Controls.Add(tlpControl);
            ((System.Windows.Forms.Control)tpControl).Location = new System.Drawing.Point(-10000, -10000);
            ((System.Windows.Forms.Control)tpControl).Name = "tpControl";
            ((System.Windows.Forms.Control)tpControl).Size = new System.Drawing.Size(719, 688);

            //
            // tlpControl
            //
            tlpControl.ColumnCount = 3;
            tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180f));
            tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82f));
            tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 457f));

            tlpControl.Controls.Add(btnItem3, 0, 0);
            tlpControl.Controls.Add(btnInclude3, 1, 0);
            tlpControl.Controls.Add(btnValueToBeSet3, 2, 0);
            tlpControl.Controls.Add(lblExemptfromAPBAreaChecking, 0, 6);
            tlpControl.Controls.Add(valueMApbExempt, 2, 6);
            tlpControl.Controls.Add(lblCategory1, 0, 7);
            tlpControl.Controls.Add(lblCategory2, 0, 8);
            tlpControl.Controls.Add(lblCategory3, 0, 9);
            tlpControl.Controls.Add(lblCategory4, 0, 10);
            tlpControl.Controls.Add(lblCategory5, 0, 11);
            tlpControl.Controls.Add(lblCategory6, 0, 12);
            tlpControl.Controls.Add(lblCategory7, 0, 13);
            tlpControl.Controls.Add(lblCategory8, 0, 14);
            tlpControl.Controls.Add(lblCategory9, 0, 15);
            tlpControl.Controls.Add(lblCategory10, 0, 16);
            tlpControl.Controls.Add(lblCategory11, 0, 17);
            tlpControl.Controls.Add(lblCategory12, 0, 18);
            tlpControl.Controls.Add(lblCategory13, 0, 19);
            tlpControl.Controls.Add(lblCategory14, 0, 20);
            tlpControl.Controls.Add(lblCategory15, 0, 21);
            tlpControl.Controls.Add(lblCategory16, 0, 22);
            tlpControl.Controls.Add(valueCategory1, 2, 7);
            tlpControl.Controls.Add(valueCategory2, 2, 8);
            tlpControl.Controls.Add(valueCategory3, 2, 9);
            tlpControl.Controls.Add(valueCategory4, 2, 10);
            tlpControl.Controls.Add(valueCategory5, 2, 11);
            tlpControl.Controls.Add(valueCategory6, 2, 12);
            tlpControl.Controls.Add(valueCategory7, 2, 13);
            tlpControl.Controls.Add(valueCategory8, 2, 14);
            tlpControl.Controls.Add(valueCategory9, 2, 15);
            tlpControl.Controls.Add(valueCategory10, 2, 16);
            tlpControl.Controls.Add(valueCategory11, 2, 17);
            tlpControl.Controls.Add(valueCategory12, 2, 18);
            tlpControl.Controls.Add(valueCategory13, 2, 19);
            tlpControl.Controls.Add(valueCategory14, 2, 20);
            tlpControl.Controls.Add(valueCategory15, 2, 21);
            tlpControl.Controls.Add(valueCategory16, 2, 22);
            tlpControl.Controls.Add(seColumnCategory16, 1, 22);
            tlpControl.Controls.Add(seColumnCategory15, 1, 21);
            tlpControl.Controls.Add(seColumnCategory14, 1, 20);
            tlpControl.Controls.Add(seColumnCategory13, 1, 19);
            tlpControl.Controls.Add(seColumnCategory12, 1, 18);
            tlpControl.Controls.Add(seColumnCategory11, 1, 17);
            tlpControl.Controls.Add(seColumnCategory10, 1, 16);
            tlpControl.Controls.Add(seColumnCategory9, 1, 15);
            tlpControl.Controls.Add(seColumnCategory8, 1, 14);
            tlpControl.Controls.Add(seColumnCategory7, 1, 13);
            tlpControl.Controls.Add(seColumnCategory6, 1, 12);
            tlpControl.Controls.Add(seColumnCategory5, 1, 11);
            tlpControl.Controls.Add(seColumnCategory4, 1, 10);
            tlpControl.Controls.Add(seColumnCategory3, 1, 9);
            tlpControl.Controls.Add(seColumnCategory2, 1, 8);
            tlpControl.Controls.Add(seColumnCategory1, 1, 7);
            tlpControl.Controls.Add(seColumnMApbExempt, 1, 6);
            tlpControl.Controls.Add(lblInArea, 0, 5);
            tlpControl.Controls.Add(seColumnAPBArea, 1, 5);
            tlpControl.Controls.Add(valueAPBArea, 2, 5);
            tlpControl.Controls.Add(lblApbControl, 0, 4);
            tlpControl.Controls.Add(seColumnAPBSet, 1, 4);
            tlpControl.Controls.Add(valueAPBSet, 2, 4);
            tlpControl.Controls.Add(lblShunt, 0, 2);
            tlpControl.Controls.Add(seColumnShunt, 1, 2);
            tlpControl.Controls.Add(valueShunt, 2, 2);
            tlpControl.Controls.Add(lblShuntGroup, 0, 1);
            tlpControl.Controls.Add(seColumnShuntId, 1, 1);
            tlpControl.Controls.Add(valueShuntId, 2, 1);
            tlpControl.Controls.Add(lblDurationUse, 0, 3);
            tlpControl.Controls.Add(seColumnDurUse, 1, 3);
            tlpControl.Controls.Add(valueDurUse, 2, 3);
            tlpControl.Location = new System.Drawing.Point(2, 1);
            tlpControl.Name = "tlpControl";
            tlpControl.RowCount = 24;
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
            tlpControl.Size = new System.Drawing.Size(700, 588);
            tlpControl.TabIndex = 0;

            // btnItem3 
            btnItem3.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            btnItem3.Dock = System.Windows.Forms.DockStyle.Fill;
            btnItem3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem3.Location = new System.Drawing.Point(3, 3);
            btnItem3.Name = "btnItem3";
            btnItem3.ShowFocusRect = false;
            btnItem3.ShowOutline = false;
            btnItem3.Size = new System.Drawing.Size(174, 19);
            btnItem3.TabIndex = 66;
            btnItem3.Text = "Field";
            btnItem3.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            btnItem3.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;

            // btnInclude3
            btnInclude3.Dock = System.Windows.Forms.DockStyle.Fill;
            btnInclude3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnInclude3.Location = new System.Drawing.Point(183, 3);
            btnInclude3.Name = "btnInclude3";
            btnInclude3.ShowFocusRect = false;
            btnInclude3.ShowOutline = false;
            btnInclude3.Size = new System.Drawing.Size(76, 19);
            btnInclude3.TabIndex = 67;
            btnInclude3.Text = "Column";
            btnInclude3.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            btnInclude3.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;

            // btnValueToBeSet3
            btnValueToBeSet3.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            btnValueToBeSet3.Dock = System.Windows.Forms.DockStyle.Fill;
            btnValueToBeSet3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnValueToBeSet3.Location = new System.Drawing.Point(265, 3);
            btnValueToBeSet3.Name = "btnValueToBeSet3";
            btnValueToBeSet3.ShowFocusRect = false;
            btnValueToBeSet3.ShowOutline = false;
            btnValueToBeSet3.Size = new System.Drawing.Size(451, 19);
            btnValueToBeSet3.TabIndex = 68;
            btnValueToBeSet3.Text = "Default Value";
            btnValueToBeSet3.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            btnValueToBeSet3.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;

            // lblExemptfromAPBAreaChecking
            lblExemptfromAPBAreaChecking.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblExemptfromAPBAreaChecking.AutoSize = true;
            lblExemptfromAPBAreaChecking.Location = new System.Drawing.Point(3, 155);
            lblExemptfromAPBAreaChecking.Name = "lblExemptfromAPBAreaChecking";
            lblExemptfromAPBAreaChecking.Size = new System.Drawing.Size(171, 14);
            lblExemptfromAPBAreaChecking.TabIndex = 69;
            lblExemptfromAPBAreaChecking.Text = "Exempt from APB Area Checking";

            //
            // valueMApbExempt
            //
            valueMApbExempt.Location = new System.Drawing.Point(265, 153);
            valueMApbExempt.Name = "valueMApbExempt";
            valueMApbExempt.Size = new System.Drawing.Size(17, 19);
            valueMApbExempt.TabIndex = 360;

            // lblCategory1
            lblCategory1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory1.AutoSize = true;
            lblCategory1.Location = new System.Drawing.Point(3, 180);
            lblCategory1.Name = "lblCategory1";
            lblCategory1.Size = new System.Drawing.Size(59, 14);
            lblCategory1.TabIndex = 70;
            lblCategory1.Text = "Category 1";

            // lblCategory2
            lblCategory2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory2.AutoSize = true;
            lblCategory2.Location = new System.Drawing.Point(3, 205);
            lblCategory2.Name = "lblCategory2";
            lblCategory2.Size = new System.Drawing.Size(59, 14);
            lblCategory2.TabIndex = 71;
            lblCategory2.Text = "Category 2";

            // lblCategory3
            lblCategory3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory3.AutoSize = true;
            lblCategory3.Location = new System.Drawing.Point(3, 230);
            lblCategory3.Name = "lblCategory3";
            lblCategory3.Size = new System.Drawing.Size(59, 14);
            lblCategory3.TabIndex = 72;
            lblCategory3.Text = "Category 3";

            // lblCategory4
            lblCategory4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory4.AutoSize = true;
            lblCategory4.Location = new System.Drawing.Point(3, 255);
            lblCategory4.Name = "lblCategory4";
            lblCategory4.Size = new System.Drawing.Size(59, 14);
            lblCategory4.TabIndex = 73;
            lblCategory4.Text = "Category 4";

            // lblCategory5
            lblCategory5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory5.AutoSize = true;
            lblCategory5.Location = new System.Drawing.Point(3, 280);
            lblCategory5.Name = "lblCategory5";
            lblCategory5.Size = new System.Drawing.Size(59, 14);
            lblCategory5.TabIndex = 74;
            lblCategory5.Text = "Category 5";

            // lblCategory6
            lblCategory6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory6.AutoSize = true;
            lblCategory6.Location = new System.Drawing.Point(3, 305);
            lblCategory6.Name = "lblCategory6";
            lblCategory6.Size = new System.Drawing.Size(59, 14);
            lblCategory6.TabIndex = 75;
            lblCategory6.Text = "Category 6";

            // lblCategory7
            lblCategory7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory7.AutoSize = true;
            lblCategory7.Location = new System.Drawing.Point(3, 330);
            lblCategory7.Name = "lblCategory7";
            lblCategory7.Size = new System.Drawing.Size(59, 14);
            lblCategory7.TabIndex = 76;
            lblCategory7.Text = "Category 7";

            // lblCategory8
            lblCategory8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory8.AutoSize = true;
            lblCategory8.Location = new System.Drawing.Point(3, 355);
            lblCategory8.Name = "lblCategory8";
            lblCategory8.Size = new System.Drawing.Size(59, 14);
            lblCategory8.TabIndex = 77;
            lblCategory8.Text = "Category 8";

            // lblCategory9
            lblCategory9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory9.AutoSize = true;
            lblCategory9.Location = new System.Drawing.Point(3, 380);
            lblCategory9.Name = "lblCategory9";
            lblCategory9.Size = new System.Drawing.Size(59, 14);
            lblCategory9.TabIndex = 78;
            lblCategory9.Text = "Category 9";

            // lblCategory10
            lblCategory10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory10.AutoSize = true;
            lblCategory10.Location = new System.Drawing.Point(3, 405);
            lblCategory10.Name = "lblCategory10";
            lblCategory10.Size = new System.Drawing.Size(66, 14);
            lblCategory10.TabIndex = 79;
            lblCategory10.Text = "Category 10";

            // lblCategory11
            lblCategory11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory11.AutoSize = true;
            lblCategory11.Location = new System.Drawing.Point(3, 430);
            lblCategory11.Name = "lblCategory11";
            lblCategory11.Size = new System.Drawing.Size(66, 14);
            lblCategory11.TabIndex = 80;
            lblCategory11.Text = "Category 11";

            // lblCategory12
            lblCategory12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory12.AutoSize = true;
            lblCategory12.Location = new System.Drawing.Point(3, 455);
            lblCategory12.Name = "lblCategory12";
            lblCategory12.Size = new System.Drawing.Size(66, 14);
            lblCategory12.TabIndex = 81;
            lblCategory12.Text = "Category 12";

            // lblCategory13
            lblCategory13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory13.AutoSize = true;
            lblCategory13.Location = new System.Drawing.Point(3, 480);
            lblCategory13.Name = "lblCategory13";
            lblCategory13.Size = new System.Drawing.Size(66, 14);
            lblCategory13.TabIndex = 82;
            lblCategory13.Text = "Category 13";

            // lblCategory14
            lblCategory14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory14.AutoSize = true;
            lblCategory14.Location = new System.Drawing.Point(3, 505);
            lblCategory14.Name = "lblCategory14";
            lblCategory14.Size = new System.Drawing.Size(66, 14);
            lblCategory14.TabIndex = 83;
            lblCategory14.Text = "Category 14";

            // lblCategory15
            lblCategory15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory15.AutoSize = true;
            lblCategory15.Location = new System.Drawing.Point(3, 530);
            lblCategory15.Name = "lblCategory15";
            lblCategory15.Size = new System.Drawing.Size(66, 14);
            lblCategory15.TabIndex = 84;
            lblCategory15.Text = "Category 15";

            // lblCategory16
            lblCategory16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCategory16.AutoSize = true;
            lblCategory16.Location = new System.Drawing.Point(3, 555);
            lblCategory16.Name = "lblCategory16";
            lblCategory16.Size = new System.Drawing.Size(66, 14);
            lblCategory16.TabIndex = 85;
            lblCategory16.Text = "Category 16";

            // valueCategory1
            valueCategory1.Location = new System.Drawing.Point(265, 178);
            valueCategory1.Name = "valueCategory1";
            valueCategory1.Size = new System.Drawing.Size(17, 19);
            valueCategory1.TabIndex = 361;

            // valueCategory2
            valueCategory2.Location = new System.Drawing.Point(265, 203);
            valueCategory2.Name = "valueCategory2";
            valueCategory2.Size = new System.Drawing.Size(17, 19);
            valueCategory2.TabIndex = 362;

            // valueCategory3
            valueCategory3.Location = new System.Drawing.Point(265, 228);
            valueCategory3.Name = "valueCategory3";
            valueCategory3.Size = new System.Drawing.Size(17, 19);
            valueCategory3.TabIndex = 363;

            // valueCategory4
            valueCategory4.Location = new System.Drawing.Point(265, 253);
            valueCategory4.Name = "valueCategory4";
            valueCategory4.Size = new System.Drawing.Size(17, 19);
            valueCategory4.TabIndex = 364;

            // valueCategory5
            valueCategory5.Location = new System.Drawing.Point(265, 278);
            valueCategory5.Name = "valueCategory5";
            valueCategory5.Size = new System.Drawing.Size(17, 19);
            valueCategory5.TabIndex = 365;

            // valueCategory6
            valueCategory6.Location = new System.Drawing.Point(265, 303);
            valueCategory6.Name = "valueCategory6";
            valueCategory6.Size = new System.Drawing.Size(17, 19);
            valueCategory6.TabIndex = 366;

            // valueCategory7
            valueCategory7.Location = new System.Drawing.Point(265, 328);
            valueCategory7.Name = "valueCategory7";
            valueCategory7.Size = new System.Drawing.Size(17, 19);
            valueCategory7.TabIndex = 367;

            // valueCategory8
            valueCategory8.Location = new System.Drawing.Point(265, 353);
            valueCategory8.Name = "valueCategory8";
            valueCategory8.Size = new System.Drawing.Size(17, 19);
            valueCategory8.TabIndex = 368;

            // valueCategory9
            valueCategory9.Location = new System.Drawing.Point(265, 378);
            valueCategory9.Name = "valueCategory9";
            valueCategory9.Size = new System.Drawing.Size(17, 19);
            valueCategory9.TabIndex = 369;

            // valueCategory10
            valueCategory10.Location = new System.Drawing.Point(265, 403);
            valueCategory10.Name = "valueCategory10";
            valueCategory10.Size = new System.Drawing.Size(17, 19);
            valueCategory10.TabIndex = 370;

            // valueCategory11
            valueCategory11.Location = new System.Drawing.Point(265, 428);
            valueCategory11.Name = "valueCategory11";
            valueCategory11.Size = new System.Drawing.Size(17, 19);
            valueCategory11.TabIndex = 371;

            // valueCategory12
            valueCategory12.Location = new System.Drawing.Point(265, 453);
            valueCategory12.Name = "valueCategory12";
            valueCategory12.Size = new System.Drawing.Size(17, 19);
            valueCategory12.TabIndex = 372;

            // valueCategory13
            valueCategory13.Location = new System.Drawing.Point(265, 478);
            valueCategory13.Name = "valueCategory13";
            valueCategory13.Size = new System.Drawing.Size(17, 19);
            valueCategory13.TabIndex = 373;

            // valueCategory14
            valueCategory14.Location = new System.Drawing.Point(265, 503);
            valueCategory14.Name = "valueCategory14";
            valueCategory14.Size = new System.Drawing.Size(17, 19);
            valueCategory14.TabIndex = 374;

            // valueCategory15
            valueCategory15.Location = new System.Drawing.Point(265, 528);
            valueCategory15.Name = "valueCategory15";
            valueCategory15.Size = new System.Drawing.Size(17, 19);
            valueCategory15.TabIndex = 375;

            // valueCategory16
            valueCategory16.Location = new System.Drawing.Point(265, 553);
            valueCategory16.Name = "valueCategory16";
        }
    }
}
