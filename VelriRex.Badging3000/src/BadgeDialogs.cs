using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.Badging3000
{
    /// <summary>The badge designer's small dialogs: a prompt with its answer buttons and an OK/Cancel row.</summary>
    public class BadgeDialogBase : Form
    {
        protected readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };

        protected BadgeDialogBase(string caption, params DialogResult[] answers)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 120);
            for (int i = answers.Length - 1; i >= 0; i--)
                buttons.Controls.Add(new Button { Text = LanguageLoader.GetText("String_" + answers[i], answers[i].ToString()), DialogResult = answers[i] });
            Controls.Add(buttons);
        }

        protected Label Prompt(string text) { var l = new Label { Text = text, Dock = DockStyle.Top, Height = 30, Padding = new Padding(6) }; Controls.Add(l); return l; }
    }

    /// <summary>Asks whether the changed badge format is saved first (Yes), dropped (No) or kept open (Cancel).</summary>
    public class BadgeMsg : BadgeDialogBase
    {
        public BadgeMsg() : base(LanguageLoader.GetText("Badging_BadgeDesignerView_Caption", "Badge Designer"), DialogResult.Yes, DialogResult.No, DialogResult.Cancel)
        {
            Prompt(LanguageLoader.GetText("BadgeDesignerView_SaveChanges", "Save the changes to this badge format?"));
        }
    }

    /// <summary>Asks the name of a new badge format.</summary>
    public class BadgeFormatNameDialog : BadgeDialogBase
    {
        private readonly TextBox name = new TextBox { Dock = DockStyle.Top };

        public BadgeFormatNameDialog() : base(LanguageLoader.GetText("Badging_BadgeDesignerView_Caption", "Badge Designer"), DialogResult.OK, DialogResult.Cancel)
        {
            Controls.Add(name);
            Prompt(LanguageLoader.GetText("BadgeDesignerView_FormatName", "Badge format name"));
            Shown += (s, e) => name.Text = string.Empty;
        }

        public string BadgeFormatName { get { return name.Text.Trim(); } }
    }

    /// <summary>Asks a zoom level in percent.</summary>
    public class ZoomLevelDialog : BadgeDialogBase
    {
        private readonly NumericUpDown level = new NumericUpDown { Dock = DockStyle.Top, Minimum = 10, Maximum = 800, Value = 100 };

        public ZoomLevelDialog() : base(LanguageLoader.GetText("BadgeDesignerView_Zoom", "Zoom"), DialogResult.OK, DialogResult.Cancel)
        {
            Controls.Add(level);
            Prompt(LanguageLoader.GetText("BadgeDesignerView_ZoomLevel", "Zoom level (%)"));
        }

        public int ZoomLevel { get { return (int)level.Value; } }
    }

    /// <summary>Lists the saved badge formats and gives the chosen one's id and name.</summary>
    public class OpenBadgeDialog : BadgeDialogBase
    {
        private readonly ListBox formats = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Format_Name", ValueMember = "Format_ID" };

        public OpenBadgeDialog() : base(LanguageLoader.GetText("BadgeDesignerView_Open", "Open Badge Format"), DialogResult.OK, DialogResult.Cancel)
        {
            ClientSize = new Size(320, 260);
            Controls.Add(formats);
            formats.BringToFront();
            formats.DoubleClick += (s, e) => { if (formats.SelectedItem != null) DialogResult = DialogResult.OK; };
            Load += (s, e) =>
            {
                DataSet templates = ClientData.GetBadgeTemplates();
                if (templates != null && templates.Tables.Count > 0) formats.DataSource = templates.Tables[0];
            };
        }

        public string FormatID { get { return Convert.ToString(formats.SelectedValue); } }
        public string FormatName { get { return formats.Text; } }
    }

    /// <summary>The sides and bands of a badge layout that the designer shows (its LayoutDisplay), under both names the view uses.</summary>
    public enum LayoutIndex
    {
        FrontLayout = 0, Front = 0,
        BackLayout = 1, Back = 1,
        LayoutHeader = 2, FrontLayoutHeader = 2,
        LayoutFooter = 3, FrontLayoutFooter = 3
    }
}
