using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The download of a panel's configuration, opened from the panel screen's Download button: the
    /// parts to send (a full download, or any of the device, badge, schedule and code tables, the
    /// firmware or an anti-passback reset) go to the communication server one after another
    /// through ClientData.PanelDownload, which writes the download's audit; Abort stops the panel's
    /// download.
    /// </summary>
    public class PanelDownloadView : Form
    {
        private static readonly PanelDownloadType[] Parts =
        {
            PanelDownloadType.Full, PanelDownloadType.Badges, PanelDownloadType.Readers, PanelDownloadType.Inputs, PanelDownloadType.Relays,
            PanelDownloadType.Links, PanelDownloadType.BadgeFormats, PanelDownloadType.AccessGroups, PanelDownloadType.TimeSchedules,
            PanelDownloadType.FacilityCodes, PanelDownloadType.Holidays, PanelDownloadType.CategoryCounters, PanelDownloadType.Firmware,
            PanelDownloadType.ResetApb
        };
        private readonly CheckedListBox clbParts = new CheckedListBox { Name = "clbParts", CheckOnClick = true, Location = new Point(12, 36), Size = new Size(300, 230) };
        private readonly UltraButton btnStart = new UltraButton { Name = "btnStart", Location = new Point(12, 276), AutoSize = true },
            btnAbort = new UltraButton { Name = "btnAbort", Location = new Point(170, 276), AutoSize = true };
        private readonly UltraLabel lblStatus = new UltraLabel { Name = "lblStatus", AutoSize = true, Location = new Point(12, 312) };
        private readonly int pnlNo;
        private readonly string panelName;

        public PanelDownloadView(int pnlNo, string panelName, int panelType)
        {
            this.pnlNo = pnlNo;
            this.panelName = panelName;
            PanelType = panelType;
            Text = LanguageLoader.GetText("PanelDownloadView_DownloadPanel") + " " + panelName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(326, 340);
            Controls.Add(new UltraLabel { AutoSize = true, Location = new Point(12, 12), Text = LanguageLoader.GetText("PanelDownloadView_PanelDownloadOnePanel") + " " + panelName });
            Controls.AddRange(new Control[] { clbParts, btnStart, btnAbort, lblStatus });
            btnStart.Text = LanguageLoader.GetText("PanelDownloadView_StartDownloadPanel");
            btnAbort.Text = LanguageLoader.GetText("PanelDownloadView_AbortDownload");
            btnStart.Click += delegate { StartDownload(); };
            btnAbort.Click += delegate { Send(PanelDownloadType.Abort); };
        }

        /// <summary>The panel's model, as the panel screen shows it.</summary>
        public int PanelType { get; private set; }

        /// <summary>Lists the parts of a download, none chosen.</summary>
        public void SetupPanelDownload()
        {
            clbParts.Items.Clear();
            foreach (PanelDownloadType part in Parts)
                clbParts.Items.Add(new Part(part), false);
        }

        /// <summary>Sends each chosen part (a full download alone, when it is chosen); the first refusal stops the rest.</summary>
        private void StartDownload()
        {
            if (clbParts.CheckedItems.Count == 0)
            {
                MessageBox.Show(LanguageLoader.GetText("PanelDownloadView_MultiselectMessage"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (Part part in clbParts.CheckedItems)
            {
                if (!Send(part.Type) || part.Type == PanelDownloadType.Full)
                    return;
            }
        }

        private bool Send(PanelDownloadType type)
        {
            string message = ClientData.PanelDownload(pnlNo, panelName, type, 0, 0);
            bool sent = string.IsNullOrEmpty(message);
            lblStatus.Text = sent ? new Part(type) + ": " + panelName : message;
            return sent;
        }

        /// <summary>A part of the download, shown by its text (String_ and its name).</summary>
        private class Part
        {
            public readonly PanelDownloadType Type;
            public Part(PanelDownloadType type) { Type = type; }
            public override string ToString()
            {
                switch (Type)
                {
                    case PanelDownloadType.Full: return LanguageLoader.GetText("PanelDownloadView_FullDownload");
                    case PanelDownloadType.Firmware: return LanguageLoader.GetText("PanelDownloadView_FirmwareDownloadOne");
                    case PanelDownloadType.ResetApb: return LanguageLoader.GetText("PanelDownloadView_ResetAPB");
                    case PanelDownloadType.FacilityCodes: return LanguageLoader.GetText("String_Facility_Codes");
                    case PanelDownloadType.CategoryCounters: return LanguageLoader.GetText("String_Category_Counters");
                    case PanelDownloadType.Abort: return LanguageLoader.GetText("PanelDownloadView_PanelDownloadAbort");
                    default: return LanguageLoader.GetText("String_" + Type, Type.ToString());
                }
            }
        }
    }
}
